/*
 * Runs web requests as coroutines: high-score upload and download, a developer message and version
 * text. Each request stores its WWW in lastWWWused for progress reporting and keeps the response
 * text for the getters. Status messages are queued in currentText, and OnGUI shows them one at a
 * time. It moves to the next message once the timer, advanced in Update, reaches three seconds or
 * the shown text is empty. The auto-upload choice is saved in PlayerPrefs under "Auto Upload".
 */
using UnityEngine; 
using System.Collections; 


public class WebController : MonoBehaviour
{
	public string submitHighScoreURL="http://www.melvoza.com/rest of url here";
	public string highScoreURL="http://www.melvoza.com/rest of url here";
	public WWW lastWWWused;
	
	
	public string messageFromDeveloperURL="http://www.melvoza.com/rest of url here";
	public string baseVersionURL="http://www.melvoza.com/rest of url here";
	
	
	private string highScores;
	private string devMessage;
	private string currentVersion;
	
	private bool autoUpload=true;
	private bool silentAutoUpload;
	private bool silentAutoDownload;
	
	private bool firstUpload;
	private bool successUpload;
	private bool lastSuccessUpload;
	
	private bool firstDownload;
	private bool successDownload;
	private bool lastSuccessDownload;
	private UnityScript.Lang.Array currentText;
	private string text;
	private float time=3;
	private float timer;
	
	private bool isOnKongregate;
	
	
	
	//all gui related messages about the current status of the webcontroller should be displayed here.
	void OnGUI(){
		
		// Switching messages resets the timer, so each queued message shows for about three
		// seconds. With an empty queue this branch runs on every call and the label stays hidden
		// until something is pushed.
		if(timer>=time || text==string.Empty){
			timer=0;
			if (currentText==null){ currentText = new UnityScript.Lang.Array(); }
			if (currentText.length > 0){ text=currentText.Shift() as string; }else{ text=string.Empty;}
		}
		
		if(text!=string.Empty){
			// Position and height scale with screen width against a 320 wide base.
			GUI.Label(new Rect(0,50*Screen.width/320,Screen.width,30*Screen.width/320), text);
		}
	}
	
	void Update(){
		timer+=Time.deltaTime;
	}
	
	
	void Awake () {
		// Flags hosting on kongregate.com when the URL of the page running the player contains
		// that host.
		if(Application.absoluteURL != null && Application.absoluteURL.Contains("kongregate.com")){
			isOnKongregate=true;
			Debug.Log("isOnKongregate = true");
		}
		
		
		currentText = new UnityScript.Lang.Array();
		text = string.Empty;
		
		
		firstDownload=true;
		successDownload=false;
		lastSuccessDownload=false;
		
		firstUpload=true;
		successUpload=false;
		lastSuccessUpload=false;
		
		// With no saved key, autoUpload keeps its default of true; any stored value other than 1
		// turns it off.
		if(PlayerPrefs.HasKey("Auto Upload")){
			if(PlayerPrefs.GetInt("Auto Upload")==1){
				autoUpload=true;
			}else{
				autoUpload=false;
			}
		}
	}
	
	public IEnumerator SubmitHighScore(
	string playerName,
	string email,
	string zipCode,
	string[] keys,
	string[] data
	)
	{
		int i=0;
		
		Debug.Log("UPLOADING...");
		
		// Only the first upload in a session queues the progress and result messages; later
		// uploads go through the check further down.
		if(firstUpload){currentText.Push("Uploading Score...");}
		
		WWWForm form = new WWWForm();
		
		form.AddField("playerName",playerName);
	    form.AddField("email", email);
	    i=0;
		// keys and data are paired by index, so data must be at least as long as keys or the
		// indexing throws.
		while (i < keys.Length){
	   		form.AddField(keys[i], data[i]);
	   	i++;}
	   	form.AddField("zipCode", zipCode);
		
		WWW website = new WWW(submitHighScoreURL,form);
		lastWWWused=website;
		yield return website;
		
		// Success means the request finished without an error string; the response body itself is
		// not checked.
		if(website.isDone && website.error == null){
			successUpload=true;
			if(firstUpload){currentText.Push("Upload Successful!");}
		}else{
			successUpload=false;
			if(firstUpload){currentText.Push("Upload FAILED!");}
		}
		
		// After the first upload, a success message is queued when the result differs from the
		// previous one or silent mode is off. Later failures queue nothing.
		if(!firstUpload && (successUpload!=lastSuccessUpload || !silentAutoUpload)){
			if(successUpload)
				currentText.Push("Upload Successful!");
		}
		
		lastSuccessUpload=successUpload;
		firstUpload=false;
		
	}
	
	//this function returns all high scores that have been retrieved.
	public IEnumerator RetrieveHighScores(
	string withinTime,
	string zipCode,
	int numRecords
	)
	{
		WWW website=null;
	
		if((withinTime!=null && withinTime!=string.Empty) || 
		   (zipCode !=null && zipCode !=string.Empty) ||
		   (numRecords.ToString()!=string.Empty)){	//at least one filter is being used
		   
		   WWWForm form = new WWWForm();
		   if(withinTime!=null && withinTime!=string.Empty){form.AddField("withinTime",withinTime);}
	   	   if(zipCode!=null && zipCode!=string.Empty){form.AddField("zipCode",zipCode);}
		   // -1 means no record limit, so the field is left out of the form; the shorter overloads
		   // below pass -1.
		   if(numRecords!=-1){form.AddField("numRecords",numRecords);}
		   
		   website = new WWW(highScoreURL,form);
		   
		   lastWWWused=website;
		   yield return website;
		   
			if(website.isDone && website.error == null){
				successDownload=true;
				highScores=website.text;
			}else{
				successDownload=false;
			}
			
		}else{
			website = new WWW(highScoreURL);
		
			lastWWWused=website;
		
			yield return website;
		
			if(website.isDone && website.error == null){
				successDownload=true;
				highScores=website.text;
			}else{
				successDownload=false;
			}
		}
		Debug.Log(!firstDownload + "&&" +  successDownload + "!=" +  lastSuccessDownload + "   ||  " +  !silentAutoDownload); 
		
		// && binds tighter than ||; this only logs the result.
		if(!firstDownload && successDownload!=lastSuccessDownload || !silentAutoDownload){
			if(successDownload)
				Debug.Log("DOWNLOADING SUCCESS");
			else
				Debug.Log("DOWNLOADING FAIL");
		}
		
		lastSuccessDownload=successDownload;
		firstDownload=false;
	}
	
	
	public IEnumerator RetrieveHighScores()
	{
		// Yields the nested coroutine, so the caller resumes only after the request ends, and on
		// success GetHighScores then returns the new text.
		yield return StartCoroutine(RetrieveHighScores(string.Empty,string.Empty,-1));
	}
	
	public IEnumerator RetrieveHighScoresZip(string zipCode)
	{
		yield return StartCoroutine(RetrieveHighScores(string.Empty,zipCode,-1));
	}
	
	public IEnumerator RetrieveHighScoresTime(string withinTime)
	{
		yield return StartCoroutine(RetrieveHighScores(withinTime,string.Empty,-1));
	}
	
	public IEnumerator RetrieveMessageFromDevelopers(){
		
		WWW website=null;
		
		website = new WWW(messageFromDeveloperURL);
		
		lastWWWused=website;
		
		yield return website;
		
		if(website.isDone && website.error == null){
			successDownload=true;
			devMessage=website.text;
		}else{
			successDownload=false;
		}
		
		// Shares the download flags with the high-score requests, so the next high-score log
		// compares against this result.
		lastSuccessDownload=successDownload;
		firstDownload=false;
	}
	
	public IEnumerator RetrieveVersionInfo(){
		
		currentText.Push("Downloading Version Info...");
		
		WWW website=null;
		
		// The file name is appended directly, so baseVersionURL has to end with a path separator.
		website = new WWW(baseVersionURL+"flashVersion.txt");
		
		lastWWWused=website;
		
		yield return website;
		
		if(website.isDone && website.error == null){
			successDownload=true;
			currentVersion=website.text;
		}else{
			successDownload=false;
		}
		
		lastSuccessDownload=successDownload;
		firstDownload=false;
	}
	
	public void Restart(){
	}
	
	public void SetAutoUpload(bool use){
		autoUpload=use;
		
		if(use){
			PlayerPrefs.SetInt("Auto Upload",1);
		}else{
			PlayerPrefs.SetInt("Auto Upload",0);
		}
	}
	public bool GetAutoUpload(){
		return autoUpload;
	}
	
	public string GetVersionInfo(){
		return currentVersion;
	}
	
	public string GetMessageFromDevelopers(){
		return devMessage;
	}
	
	public string GetHighScores(){
		return highScores;
	}
	
	/// <summary>
	/// Upload progress, from 0 to 1, of the request started most recently; 0 before any request
	/// exists.
	/// </summary>
	public float GetProgress(){
		if(lastWWWused==null){return 0;}
		return lastWWWused.uploadProgress;
	}
	
}
