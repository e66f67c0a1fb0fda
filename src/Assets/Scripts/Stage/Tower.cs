/*
 * Runs the base action, then fires the Animator trigger "up".
 */
using UnityEngine;

public class Tower : ActionObject {
	protected override void DoAction ()
	{
		base.DoAction ();
		GetComponent<Animator>().SetTrigger("up");
	}
}
