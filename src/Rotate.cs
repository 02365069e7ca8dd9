/*
 * Spins its object each frame by speed degrees per second about each axis, scaled by frame time so
 * the rate does not depend on frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class Rotate : MonoBehaviour
{
    public Vector3 speed = new Vector3(10, 20, 30);

    public virtual void Update()
    {
        transform.Rotate(speed * Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
