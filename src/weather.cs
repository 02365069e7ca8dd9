/*
 * Keeps this object six units above the camera and shifts it along x by up to 60 units, a third of
 * a unit per degree between their forward directions.
 */
using System;
using UnityEngine;

[Serializable]
public class weather : MonoBehaviour
{
	public Transform myCamTrans;

	private Transform myTrans;

	private Vector3 myTempPos;

	private float myTempPosX;

	public weather()
	{
		myTempPos = Vector3.zero;
	}

	public void Start()
	{
		myTrans = base.transform;
	}

	public void Update()
	{
		myTempPos = myCamTrans.position;
		myTempPos.y = myTempPos.y + (float)6;
		myTempPos.x = myTempPos.x + Vector3.Angle(myCamTrans.forward, myTrans.forward) / (float)360 * (float)120;
		myTrans.position = myTempPos;
	}

	public void Main()
	{
	}
}
