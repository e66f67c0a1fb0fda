/*
 * When triggered, enables the Animator through the base action and fires its "up" trigger.
 */
using UnityEngine;

public class MyTree : ActionObject {

	protected override void DoAction()
	{
		base.DoAction();
		GetComponent<Animator>().SetTrigger("up");
	}
}
