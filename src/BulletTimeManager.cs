/*
 * Runs slow motion once per allow: StartBulletTime clears allow and starts CustomWait, which
 * applies bulletTimeScale 0.5 to Time.timeScale, waits, then sets both back to 1.
 */
using UnityEngine;
using System.Collections;

public class BulletTimeManager : MonoBehaviour 
{
    public bool allow = false;

    public float bulletTimeScale = 1.0f;
    public float customWaitTime = 1.0f;

    public void StartBulletTime()
    {
        if (allow == true)
        {
            allow = false;
            bulletTimeScale = 0.5f;
            StartCoroutine(CustomWait(15.0f));
        }
    }

    IEnumerator CustomWait(float waitTime)
    {
        Time.timeScale = bulletTimeScale;
        
        // The wait runs on scaled time, so 15 seconds at scale 0.5 lasts 30 real seconds.
        yield return new WaitForSeconds(waitTime);
        bulletTimeScale = 1.0f;
        Time.timeScale = 1.0f;
    }
}
