/// <summary>
/// Runs the boss-spawning coroutine on the assigned theme manager the first time an object named
/// "player" enters this trigger.
/// </summary>
[System.Serializable]
public class BossFinalFightTrigger : UnityEngine.MonoBehaviour {
	public themeManager themeManagerHordeFightTrigger;
	private int levelIndex;
	private bool alreadyEntered;
	
	public BossFinalFightTrigger () {
		levelIndex = 1;
	}
	
	public virtual void Start () {
	}
	
	public virtual new void OnTriggerEnter (UnityEngine.Collider other) {
		// The flag makes the spawn fire only once, even if the player leaves and enters again.
		if (!alreadyEntered) {
			if (other.gameObject.name == "player") {
				alreadyEntered = true;
				themeManagerHordeFightTrigger.StartCoroutine_Auto(themeManagerHordeFightTrigger.SpawnBoss());
			}
		}
	}
	
	public virtual void Main () {
	}
}
