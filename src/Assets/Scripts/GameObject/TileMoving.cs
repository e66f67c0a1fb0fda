/*
 * When triggered, moves the object between its start position and start plus delta at the given
 * speed. The motion ping-pongs endlessly with sine easing.
 */
using UnityEngine;

public class TileMoving : ActionObject {
	public Vector3 delta;
	public float speed = 4f;
	protected override void DoAction()
	{
		base.DoAction();
		iTween.MoveTo (gameObject, iTween.Hash ("position", transform.position + delta, "speed", speed, "easeType", iTween.EaseType.easeInOutSine, "loopType", iTween.LoopType.pingPong));
	}
}
