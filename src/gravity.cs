/*
 * Moves a CharacterController forward and back along the "Vertical" axis and lets it jump, but
 * only while grounded.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class gravity : MonoBehaviour
{/////////////////////////////////////////////file: CODED START
    private float jumpSpeed = 12.0f;
    private float gravityForce = 40.0f;
    private Vector3 moveDirection = Vector3.zero;

	private bool grounded  = false;
	private CharacterController controller ; 
	private Transform myTransform ;
	///////////////////////////////////////////////
	public  void  Start ()
	{
		controller = GetComponent( typeof( CharacterController))as CharacterController ;
		myTransform = transform;
	}
	///////////////////////////////////////////////
	public void  Update ()
	{
		if ( grounded)
		{
			// Input is read only on the ground, so the direction chosen at takeoff carries through
			// the whole airborne arc.
			moveDirection = new Vector3 ( 0,0, Input.GetAxis ("Vertical")  );
			moveDirection = myTransform.TransformDirection (moveDirection );

			if( Input.GetButton ("Jump"))
			{	moveDirection.y = jumpSpeed;   }
		}
        
		// At 60 fps, y falls by about 0.67 per frame. A jump at 12 therefore reaches its peak
		// after 0.3 s.
		moveDirection.y -= gravityForce* Time.deltaTime;
		CollisionFlags flags  = controller.Move( moveDirection * Time.deltaTime );
		// Grounded status comes from the previous Move's collision flags, so it lags input by one
		// frame.
		grounded = ( flags & CollisionFlags.CollidedBelow) != 0;
        
    }
    //////////////////////////////////////////////file: CODED END
}
