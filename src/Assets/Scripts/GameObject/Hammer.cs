/*
 * Once triggered, spins the hammer on z in an endless coroutine, one step every 0.5 seconds with a
 * sound on each step.
 */
using UnityEngine;
using System.Collections;

public class Hammer : ActionObject {
    public int direction = -1;
	protected override void DoAction()
	{
		base.DoAction();
        StartCoroutine(Rotate());
	}
    IEnumerator Rotate()
    {
        while (true)
        {
			// iTween RotateBy takes amounts in full turns, so 0.5 is a half turn; the sign of
			// direction chooses which way it spins.
			iTween.RotateBy (gameObject, iTween.Hash ("z", 0.5f * direction, "time", 0.35f));
			Sound.instance.Play (Sound.Others.Rotate);
			yield return new WaitForSeconds(0.5f);
        }
    }
}
