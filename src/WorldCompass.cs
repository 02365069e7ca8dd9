/*
 * Each frame turns this object instantly so that its forward axis points at the position of
 * objectToPointAt.
 */
using UnityEngine;

public class WorldCompass : MonoBehaviour {
    public float rotateSpeed = 3f;
    public Transform objectToPointAt;
    private Vector3 dirToLook = Vector3.zero; 
    private Quaternion wantedRot, currentRot, mQuaternion;
    private Transform cachedTransform;

    void Start(){
        cachedTransform=transform;
    }
	
	void Update () {
        cachedTransform.LookAt(objectToPointAt);
	}
}
