/*
 * When DoAction runs, a coroutine fires missiles from shootPosition. Each missile tweens 60 units
 * forward over 4.5 seconds with a shot sound, and shots are spaced by rateTime.
 */
using UnityEngine;
using System.Collections;

public class Cannon : ActionObject {

	public Transform shootPosition;
	public float rateTime = 1f;

	protected override void DoAction()
	{
		base.DoAction();
        StartCoroutine(Shoot());
	}
    IEnumerator Shoot()
    {
        // Four shots are fired, and firing continues past four for as long as the camera's status
        // is Stop.
        for(int i = 0; i < 4 || MainCamera.instance.status == MainCamera.Status.Stop; i ++)
        {
            var missile = Instantiate(MonoUtils.instance.cannonShootEffect, shootPosition.position, Quaternion.identity);
            iTween.MoveTo(missile, shootPosition.position + shootPosition.forward * 60, 4.5f);
            Sound.instance.Play(Sound.Others.CannonShoot);
            yield return new WaitForSeconds(rateTime);
        }
    }
}
