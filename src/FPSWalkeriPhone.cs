/*
 * Moves a CharacterController from a direction and a turn amount that other scripts push in.
 * Callers store a local-space direction with SetMoveDirection and a turn amount with
 * SetRotDirection, then call CustomUpdate and CustomRotate themselves, since the class has no
 * Update of its own. Start must run first because it caches the controller and transform.
 * CustomUpdate turns the stored direction into world space, scales it by speed and applies
 * gravity.
 */
using System;
using UnityEngine;

[Serializable, RequireComponent(typeof(CharacterController))]
public class FPSWalkeriPhone : MonoBehaviour
{
    public float speed = 0.2f;
    private float jumpSpeed = 10f;
    private float gravity = 35f;
    public int rotateSpeed = 12;
    private float yRot;
    private Vector3 moveDirection = Vector3.zero;
    private Vector3 moveSpeed = Vector3.zero;
    private Vector3 baseDirection = Vector3.zero;
    private bool allowMove = true;
    private bool allowRot = true;
    private CharacterController controller;
    private Transform trans;
    private float deltaTime;

    public virtual void Start()
    {
        controller = ((CharacterController)GetComponent(typeof(CharacterController)));
        trans = transform;
        deltaTime = Time.deltaTime;
    }

    public virtual float GetMoveDirection()
    {
        return moveDirection.magnitude;
    }

    public virtual float GetMoveDirectionSpeed()
    {
        return baseDirection.z;
    }

    public virtual float GetMoveStrafeSpeed()
    {
        return baseDirection.x;
    }

    public virtual void SetMoveSpeed(Vector3 moveSpeed)
    {
        moveDirection = moveSpeed;
    }

    public virtual void SetAllowToMove(bool isAllowed)
    {
        allowMove = isAllowed;
    }

    public virtual void SetAllowToRot(bool isAllowed)
    {
        allowRot = isAllowed;
    }

    public virtual void CustomUpdate()
    {
        deltaTime = Time.deltaTime;
        moveDirection = baseDirection;
        moveDirection = trans.TransformDirection(moveDirection);
        moveDirection *= speed;
        // Moves whose squared length is below 0.1 are dropped entirely, gravity included; a base
        // direction of (0,0,1) at speed 0.2 gives 0.04 and no move, while (0,0,70) gives 14
        // squared, 196, and moves.
        if (!(moveDirection.sqrMagnitude >= 0.1f))
        {
            return;
        }
        // Gravity is taken off once per frame as a velocity and is not accumulated between frames.
        moveDirection.y = moveDirection.y - gravity * deltaTime;
        if (!allowMove)
        {
            moveDirection = Vector3.zero;
        }
        // Move takes a displacement, so the per-second velocity is multiplied by the frame time.
        controller.Move(moveDirection * deltaTime);
    }

    public virtual void CustomRotate()
    {
        // yRot scales rotateSpeed, so a turn input of 1 rotates 12 degrees per second about the Y
        // axis with the default value.
        trans.Rotate(0, rotateSpeed * Time.deltaTime * yRot, 0);
    }

    public virtual void SetMoveDirection(Vector3 moveDir)
    {
        baseDirection = moveDir;
    }

    public virtual void SetRotDirection(float rotSpeed)
    {
        yRot = rotSpeed;
    }

    public virtual void Main()
    {
    }
}
