/*
 * Scrolls a texture vertically by building an animation at runtime. Start adds an Animation
 * component to ct, creates a looping clip whose curve drives the material's _MainTex.offset.y, and
 * plays it.
 */
using System;
using UnityEngine;

[Serializable]
public class conveyorBelt : MonoBehaviour
{
    public float scrollSpeed = 0.1f;
    public GameObject ct;
    private Material mat;

    public virtual void Start()
    {
        mat = ct.renderer.material;
        Animation animation = (Animation)ct.AddComponent(typeof(Animation));
        AnimationClip animationClip = new AnimationClip();
        animationClip.name = "test";
        // The curve goes from offset 0 to 1 over 1/scrollSpeed seconds, so the default 0.1 gives
        // one full texture cycle every 10 seconds before the loop restarts.
        AnimationCurve curve = AnimationCurve.Linear(0, 0, 1f / scrollSpeed, 1f);
        animationClip.SetCurve(string.Empty, typeof(Material), "_MainTex.offset.y", curve);
        animation.AddClip(animationClip, animationClip.name);
        animation.wrapMode = WrapMode.Loop;
        animation.Play(animationClip.name);
    }

    public virtual void Main()
    {
    }
}
