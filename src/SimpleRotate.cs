/*
 * Sets the local Euler angles straight from elapsed time times speed, so the orientation depends
 * only on Time.time and not on earlier frames.
 */
using System;
using UnityEngine;

[Serializable]
public class SimpleRotate : MonoBehaviour
{
    public Vector3 speed = new Vector3(20, 15, 5);

    public virtual void Update()
    {
        this.transform.localEulerAngles = speed * Time.time;
    }

    public virtual void Main()
    {
    }
}
