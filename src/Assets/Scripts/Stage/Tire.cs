/*
 * When its action runs, the object shuttles by delta forever: Move and MoveBack each start a
 * position and a y-rotation tween whose completion calls the other, until Stop ends all tweens.
 */
using UnityEngine;

public class Tire : ActionObject {

	public Vector3 delta = new Vector3 (8, 0, 0);
	public float speed = 4;

	protected override void DoAction ()
	{
		base.DoAction ();
		Move ();
	}

	void Move()
	{
		iTween.Stop (this.gameObject);

		iTween.MoveTo(this.gameObject, iTween.Hash
			("position", this.transform.position + delta,
				"time", 1.2f,
				"easeType", iTween.EaseType.easeInOutSine, 
				"oncomplete","MoveBack"
			));

		// The turn direction follows the sign of delta.x, and MoveBack turns the opposite way.
		iTween.RotateBy(this.gameObject, iTween.Hash
			("y", delta.x>0?1:-1,
				"speed", 200,			
				"easeType", iTween.EaseType.easeInOutSine, 
				"oncomplete","MoveBack"
			));
	}

	void MoveBack()
	{
		iTween.Stop (this.gameObject);

		// The target comes from the current position, so from x=0 with delta (8,0,0) Move reaches
		// 8 and this returns to 0.
		iTween.MoveTo(this.gameObject, iTween.Hash
			("position", this.transform.position - delta,
				"time", 1.2f,
				"easeType", iTween.EaseType.easeInOutSine,

				"oncomplete","Move"
			));

		iTween.RotateBy(this.gameObject, iTween.Hash
			("y", delta.x>0?-1:1,
				"speed", 200,
				"easeType", iTween.EaseType.easeInOutSine, 

				"oncomplete","Move"
			));
	}

	public void Stop()
	{
		iTween.Stop (this.gameObject);
	}
}
