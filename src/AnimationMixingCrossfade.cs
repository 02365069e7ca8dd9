/*
 * Drives a character's Animation component from input. Start builds an upper-body copy of the
 * shoot clip and sets wrap modes and layers. Each Update cross-fades between idle and run by the
 * vertical axis and fades to jump on the Jump button. On Fire1 it picks the upper-body or the
 * full-body shoot depending on how far run has faded in.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimationMixingCrossfade : MonoBehaviour
{
    public virtual void Start()
    {
        // The copy of "shoot" is registered under a new name so its mixing transforms can limit it
        // to the gun and spine branches, while the original still animates the whole body.
        animation.AddClip(this.animation["shoot"].clip, "shootUpperBody");
        animation["shootUpperBody"].AddMixingTransform(transform.Find("mover/gun"));
        animation["shootUpperBody"].AddMixingTransform(transform.Find("mover/roothandle/spine1"));
        animation.wrapMode = WrapMode.Loop;
        animation["jump"].wrapMode = WrapMode.Once;
        animation["shoot"].wrapMode = WrapMode.Once;
        animation["shootUpperBody"].wrapMode = WrapMode.Once;
        // Layer -1 puts idle and run below the default layer 0, so jump and shoot fade in over
        // them instead of sharing weight as equals.
        animation["idle"].layer = -1;
        animation["run"].layer = -1;
        animation.Stop();
    }

    public virtual void Update()
    {
        float vertical = Input.GetAxis("Vertical");
        // A dead zone of 0.1 keeps small stick noise from starting the run.
        if (!(Mathf.Abs(vertical) <= 0.1f))
        {
            animation.CrossFade("run");
            // Sign gives 1 or -1 here, so pulling back plays run in reverse at the same rate.
            animation["run"].speed = Mathf.Sign(Input.GetAxis("Vertical"));
        }
        else
        {
            animation.CrossFade("idle");
        }
        if (Input.GetButtonDown("Jump"))
        {
            animation.CrossFade("jump", 0.3f);
        }
        if (Input.GetButtonDown("Fire1"))
        {
            // Above half weight the character counts as running, so only the upper body shoots and
            // the legs keep running; PlayNow starts the fade at once instead of waiting behind
            // queued clips.
            if (!(animation["run"].weight <= 0.5f))
            {
                animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
            }
            else
            {
                animation.CrossFadeQueued("shoot", 0.3f, QueueMode.PlayNow);
            }
        }
    }

    public virtual void Main()
    {
    }
}
