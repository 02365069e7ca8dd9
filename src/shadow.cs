using UnityEngine;
using System.Collections;

[System.Serializable]
public class shadow : MonoBehaviour
{
	private Transform myTransform;	//just cache the transform
	private Transform myParentTransform;	//the parent of our shadow in the hierarchy

	private Vector3 shadowRotation = new Vector3(270, 270,0);

	public shadow() {
		shadowRotation = new Vector3(270, 270,0);
	}

	
	public IEnumerator Start () {
		
		// Waits one frame before reading the parent, so the hierarchy is set up first.
		yield return new WaitForSeconds(0);
		myTransform = transform; //caching it saves memory and speeds everything up
		myParentTransform = myTransform.parent.transform;	//the shadow is a child of someone
		
		// After detaching, the shadow no longer inherits the owner's rotation or scale and only
		// tracks its position.
		myTransform.parent = null; //snap free of any parents so it doesn't run around too
		
		myTransform.eulerAngles = shadowRotation; //black magic

	}
		
    // Update is called once per frame
	public virtual void Update () {

		// Once the owner is destroyed this check fails and the shadow stays where it last was.
		if (myParentTransform)
		{
			myTransform.position = myParentTransform.position;	//makes the top piece of the shadow keep up
			var groundY = 0.8f;
			Vector3 groundedPos = myTransform.position;
			// Keeps the shadow at a fixed height of 0.8 whatever the owner's height.
			groundedPos.y = groundY;
			myTransform.position = groundedPos;
		}
	}

	public virtual void Main () {
	}
}
