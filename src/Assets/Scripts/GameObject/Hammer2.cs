/*
 * Once triggered, swings the hammer back and forth on z in an endless coroutine. It rotates by
 * -0.4044*direction and then back by the same amount, each swing lasting 0.35 seconds with sine
 * easing.
 */
using UnityEngine;
using System.Collections;

public class Hammer2 : ActionObject {
    public int direction = 1;
    
	protected override void DoAction()
	{
		base.DoAction();
        StartCoroutine(Rotate());
	}
    IEnumerator Rotate()
    {
    	while(true)
    	{
        	iTween.RotateBy(gameObject, iTween.Hash("z", -0.4044f * direction, "time", 0.35f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "OnRotateComplete"));
        	// Waiting 0.85 seconds after a 0.35-second swing leaves a 0.5-second pause, so a full
        	// back-and-forth takes 1.7 seconds.
        	yield return new WaitForSeconds(0.85f);
        	iTween.RotateBy(gameObject, iTween.Hash("z", 0.4044f * direction, "time", 0.35f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "OnRotateComplete"));
        	yield return new WaitForSeconds(0.85f);
        }
    }

    /// <summary>
    /// iTween calls this by name through the oncomplete key, so the hit sound plays at the end of
    /// every swing.
    /// </summary>
    void OnRotateComplete()
    {
    	Sound.instance.Play(Sound.Others.HitGround);
    }
}
