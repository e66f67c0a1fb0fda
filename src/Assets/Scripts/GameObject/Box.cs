/*
 * Lowers the box by deltaY*2 at start, and on trigger moves it forward by the same amount at speed
 * 10; with deltaY 3 the offset is 6 units.
 */
using UnityEngine;

public class Box : ActionObject
{
	public int deltaY;
	protected override void Start ()
	{
		base.Start ();
		transform.SetY (transform.position.y - deltaY * 2);
	}
	protected override void DoAction()
	{
		base.DoAction();
		iTween.MoveBy(gameObject, iTween.Hash("amount", Vector3.forward * deltaY * 2f, "speed", 10));
	}
}
