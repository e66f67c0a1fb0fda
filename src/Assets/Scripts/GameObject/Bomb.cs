/*
 * When triggered, runs the base action and then raises the object 4 units over 0.5 seconds with
 * iTween.
 */
using UnityEngine;

public class Bomb : ActionObject {
    protected override void DoAction()
    {
        base.DoAction();
        iTween.MoveBy(gameObject, Vector3.up * 4, 0.5f);
    }
}
