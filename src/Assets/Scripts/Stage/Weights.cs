/*
 * Triggers a "move" animation; Shake plays a ground-hit sound and shakes the camera only when its
 * z exceeds the camera's.
 */
using UnityEngine;

public class Weights : ActionObject {
	protected override void DoAction ()
	{
		base.DoAction ();
		GetComponent<Animator>().SetTrigger("move");
	}

	public void Shake()
	{
		if (transform.position.z > Camera.main.transform.position.z)
		{
			MonoUtils.instance.ShakeCamera();
		}

		Sound.instance.Play (Sound.Others.HitGround, 1);
	}
}
