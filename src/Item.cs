/*
 * Holds an item's data fields. Each frame, while its local y is below zero, the object turns two
 * degrees about its own z axis.
 */
using UnityEngine;

public class Item : MonoBehaviour {
	
	public int category=1;
	public int itemID=1;
	public int itemPoints;
	public string named="itemName";
	public string description="Item Description";
	public int quantity=1;
	public float price=100;
	private float newRot=1;
	
	private Transform trans;
	
	void Awake () {
		trans=transform;
	}
	
	void Update () {
		if(trans.localPosition.y < 0)
			trans.Rotate(new Vector3(0,0,2));
	}
}
