/*
 * Sets playerInsideTrigger on the SmoothFollow component of the object named thirdPersonCamHelper
 * while a Player-tagged collider is inside this trigger, and clears it on exit.
 */
using UnityEngine;

public class StreetCam : MonoBehaviour {
	private SmoothFollow SmoothFollowCamHelper;
	
	void Start () {
        SmoothFollowCamHelper = GameObject.Find("thirdPersonCamHelper").GetComponent(typeof(SmoothFollow)) as SmoothFollow;
    }
	
	void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player")
            SmoothFollowCamHelper.playerInsideTrigger=true;
    }
	
	void OnTriggerExit(Collider other) {
	    if (other.gameObject.tag == "Player")
	        SmoothFollowCamHelper.playerInsideTrigger=false;
	}
}
