/*
 * Rotates a character and its camera from stick input. SetInput scales the stick by 0.1.
 * CustomUpdate, which has to be called each frame, then turns this transform by yaw and/or pitch
 * using axes, with Lerp smoothing. LateUpdate runs after animation and poses the spine. While
 * aiming, it bends the spine to the pitch; otherwise it eases the pitch back to zero. It then adds
 * a lean that depends on weapon and running, plus a strafe tilt, and pitches the camera by half.
 * rotationY is shared by both passes.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLookiPhone : MonoBehaviour {
	public enum RotationAxes { MouseXAndY=0, MouseX=1, MouseY=2 }
	
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public Transform mCamTransform;
	public float smoothValue=12f;
	public float sensitivityX = 15f;
	public float sensitivityY = 15f;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -60F;
	public float maximumY = 60F;
	
	public bool allowMouseLook = true;
	public bool allowPlayerRotations = true;
	
	/// <summary>
	/// Running totals in degrees, built up from stick input and limited by ClampAngle.
	/// </summary>
	float rotationX = 0F;
	float rotationY = 0F;
	float camRotationY = 0F;

	public float strafeRotation;
	public int mWeapon;
	public bool playerRunning;
	
	float inputX;
	float inputY;
	float originalInputY;
	float slerpAmount;
	bool playerAiming = false;
	
	Quaternion runRotation;
	Quaternion originalRotation;
	Quaternion xQuaternion;
	Quaternion yQuaternion;
	Quaternion myQuaternion;
	Quaternion myDesiredQuaternion;

	Transform myTransform;
	Transform spineTransform;
	Quaternion spineOriginalRotation;
	Quaternion camOriginalRotation;
	Quaternion myDesiredSpineQuaternion;
	Transform playerBip01;
	
	public bool isPistol = true;
	
	public void SetPlayerAiming(bool val)
	{
		playerAiming =  val;
	}
	
	void Start ()
	{
		myTransform 				= transform;
		originalRotation 			= myTransform.localRotation;		
		// Needs this bone path under the character; if a bone is missing, Find returns null and
		// Start throws.
		spineTransform 				= transform.Find("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1").transform;
		spineOriginalRotation 		= spineTransform.localRotation;
		camOriginalRotation 		= mCamTransform.localRotation;
		playerBip01 				= transform.Find("Bip01").transform;
	}

	void LateUpdate (){
		if(playerAiming)
		{
			// While aiming, the pitch is applied to the spine at once, with no Lerp.
			rotationY += inputY * sensitivityY;
			rotationY = ClampAngle (rotationY, minimumY, maximumY);
			yQuaternion = Quaternion.AngleAxis (rotationY, Vector3.forward);			
			myDesiredSpineQuaternion = spineOriginalRotation * yQuaternion ;
			spineTransform.localRotation = myDesiredSpineQuaternion; 
			
		}else if(rotationY<0)
		{
			// Example: with rotationY at -30 and a deltaTime of 0.02, it rises by 12 to -18;
			// snapping to 0 stops it overshooting.
			rotationY+= 600 * Time.deltaTime;
			rotationY = ClampAngle (rotationY, minimumY, maximumY);
			if(rotationY>0){
				rotationY = 0;
			}
			yQuaternion = Quaternion.AngleAxis (rotationY, Vector3.forward);			
			myDesiredSpineQuaternion = spineOriginalRotation * yQuaternion ;
			spineTransform.localRotation = Quaternion.Lerp (spineTransform.localRotation, myDesiredSpineQuaternion, Time.deltaTime * smoothValue); 
		}else if(rotationY>0)
		{
			rotationY-= 600 * Time.deltaTime;
			rotationY = ClampAngle (rotationY, minimumY, maximumY);
			if(rotationY<0){
				rotationY = 0;
			}
			yQuaternion = Quaternion.AngleAxis (rotationY, Vector3.forward);			
			myDesiredSpineQuaternion = spineOriginalRotation * yQuaternion ;
			spineTransform.localRotation = Quaternion.Lerp (spineTransform.localRotation, myDesiredSpineQuaternion, Time.deltaTime * smoothValue); 
		}
		// A weapon above 2 adds a forward lean of +10 when aiming still, -10 when aiming and
		// running, -10 when idle and -20 when running. Other weapons always get -10.
		if(mWeapon>2)
		{
			if(playerAiming)
			{
				if(!playerRunning)
				{
					spineTransform.Rotate(10,0,0);
				}else
				{
					spineTransform.Rotate(-10,0,0);
				}
			}else
			{
				if(!playerRunning)
				{
					spineTransform.Rotate(-10,0,0);	
				}else
				{
					spineTransform.Rotate(-20,0,0);					
				}
			}
			
		}else
		{
			spineTransform.Rotate(-10,0,0);
		}
		
		// The clamped strafe value (±42) is written back, and the same angle is then applied to
		// both the root and the spine.
		strafeRotation = ClampAngle (strafeRotation, -42, 42);
		
		playerBip01.Rotate(0, 0, strafeRotation);		
		spineTransform.Rotate(strafeRotation, 0, 0);
		
		// The camera pitches by half the aim pitch; for example, a rotationY of 40 tilts the
		// camera 20 degrees.
		camRotationY = rotationY*0.5f;
		yQuaternion = Quaternion.AngleAxis (camRotationY, Vector3.left);			
		myDesiredSpineQuaternion = camOriginalRotation * yQuaternion ;
		mCamTransform.localRotation = Quaternion.Lerp (mCamTransform.localRotation, myDesiredSpineQuaternion, Time.deltaTime * smoothValue); 
	}
	
	/// <summary>
	/// Does nothing when allowMouseLook is false, for example while paused. The last branch also
	/// catches MouseX when allowPlayerRotations is false, so that case applies pitch only.
	/// </summary>
	public void CustomUpdate ()
	{
		if(allowMouseLook)
		{
			if (axes == RotationAxes.MouseXAndY)
			{
				rotationX += inputX * sensitivityX;
				rotationY += inputY * sensitivityY;
				
				rotationX = ClampAngle (rotationX, minimumX, maximumX);
				rotationY = ClampAngle (rotationY, minimumY, maximumY);
				
				xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
				yQuaternion = Quaternion.AngleAxis (rotationY, Vector3.left);
				
				myDesiredQuaternion = originalRotation * xQuaternion * yQuaternion ;
				
				// With smoothValue 12 at 60 fps, the factor is about 0.2, so each frame covers
				// about a fifth of the remaining gap.
				myTransform.localRotation = Quaternion.Lerp (myTransform.localRotation, myDesiredQuaternion, Time.deltaTime * smoothValue); 
				
				
			}
			else if (axes == RotationAxes.MouseX && allowPlayerRotations)
			{
				
				rotationX += inputX * sensitivityX;
				
				rotationX = ClampAngle (rotationX, minimumX, maximumX);
				
				xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
				myDesiredQuaternion = originalRotation * xQuaternion ;
				myTransform.localRotation = Quaternion.Lerp (myTransform.localRotation, myDesiredQuaternion, Time.deltaTime * smoothValue); 
				
			}
			else
			{
				rotationY += inputY * sensitivityY;
				rotationY = ClampAngle (rotationY, minimumY, maximumY);
				yQuaternion = Quaternion.AngleAxis (rotationY, Vector3.left);
				myDesiredQuaternion = originalRotation * yQuaternion ;
				myTransform.localRotation = Quaternion.Lerp (myTransform.localRotation, myDesiredQuaternion, Time.deltaTime * smoothValue); 
				
			}	
		}
	}
	
	public void SetStrafeRotation(float val)
	{
		strafeRotation = val;
	}
	
	/// <summary>
	/// Wraps by 360 at most once and then clamps. For example, 370 becomes 10; with limits of -60
	/// and 60, -400 becomes -40.
	/// </summary>
	public static float ClampAngle ( float angle, float min, float max){
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}
	
	/// <summary>
	/// With a sensitivity of 15, full stick deflection adds 1.5 degrees per CustomUpdate.
	/// </summary>
	public void SetInput(Vector2 rightStickInput){
		inputX = rightStickInput.x * .1f;
		inputY = rightStickInput.y *.1f;
	}
}
