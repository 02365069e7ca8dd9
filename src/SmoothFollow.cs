/*
 * Keeps a camera behind and above a target, easing its yaw and height toward the target's in
 * LateUpdate. Start caches the transform, yields once, then finds the objects named
 * "thirdPersonCamTarget" and "player". Until then target is null and LateUpdate does nothing. The
 * collides flags only change rotationDamping.
 */
using System;
using UnityEngine;

[Serializable, AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    private Transform target;
    private Transform targetToCheck;
    private Transform cachedTransform;
    private RaycastHit hit;
    public float distance = 10f;
    public float height = 5f;
    public float heightDamping = 2f;
    public float rotationDamping = 3f;
    public bool collides = true;
    public bool collidesFollow = true;
    public Vector3 rayCastPos = Vector3.zero;
    public Vector3 mPlayerDirection = Vector3.zero;
    public bool playerInsideTrigger;
    public bool camInsideTrigger;

    public virtual System.Collections.IEnumerator Start()
    {
        cachedTransform = transform;
        yield return new WaitForSeconds(0);
        target = GameObject.Find("thirdPersonCamTarget").transform;
        targetToCheck = GameObject.Find("player").transform;
    }

    public virtual void SetCollides(bool mVal)
    {
        collides = mVal;
    }

    public virtual void LateUpdate()
    {
        if (!target)
        {
            return;
        }
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = cachedTransform.position.y;
        // Damping times deltaTime is the share of the gap closed each frame; with rotationDamping
        // 3 at 60 fps each frame closes about 5% of the remaining angle, and LerpAngle crosses 360
        // the short way.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        // The camera starts at the target and steps back distance units along the eased yaw, then
        // its height is replaced by the eased value, so the horizontal offset stays flat.
        cachedTransform.position = target.position;
        cachedTransform.position = cachedTransform.position - currentRotation * Vector3.forward * distance;
        Vector3 position = cachedTransform.position;
        position.y = currentHeight;
        cachedTransform.position = position;
        // LookAt after positioning tilts the camera down toward the target from the added height.
        cachedTransform.LookAt(target);
        if (collides)
        {
            // The damping set here only affects the next frame, because this frame's angle is
            // already eased above.
            if (collidesFollow)
            {
                rotationDamping = 10;
            }
            else
            {
                rotationDamping = 5;
            }
        }
    }

    public virtual void Main()
    {
    }
}
