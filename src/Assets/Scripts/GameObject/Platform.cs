/*
 * A tile that slides 2 units in a chosen direction over 0.13 seconds. While still, it shows the
 * narrow visual, and once moving it shows the bright one. Platforms with isAuto set show the
 * bright visual from the start.
 */
using UnityEngine;

public class Platform : ActionObject {
    public enum MoveDirection
    {
        Left,
        Right,
        Forward,
        Backward
    }
    public GameObject narrow, narrowBright;
    public bool isAuto;
    public MoveDirection direction;

	protected override void Start () {
        base.Start();
        TurnBright(isAuto);
    }
    protected override void DoAction()
	{
		base.DoAction();
        Move();
    }
    public void Move()
    {
        TurnBright(true);

        // The array follows the enum order, so casting direction to int picks the matching vector,
        // with Backward giving Vector3.back.
        var directions = new Vector3[] { Vector3.left, Vector3.right, Vector3.forward, Vector3.back };
        iTween.MoveBy(gameObject, iTween.Hash("amount", directions[(int)direction] * 2f, "time", 0.13f, "easetype", iTween.EaseType.easeInSine));
    }

    void TurnBright(bool on)
    {
        // Exactly one of the two visuals is active at a time.
        narrow.SetActive(!on);
        narrowBright.SetActive(on);
    }
}
