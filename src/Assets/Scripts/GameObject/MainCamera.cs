/*
 * Singleton camera that trails the ball once FollowBall is called. FollowBall records the current
 * z gap to the ball. LateUpdate then eases that gap toward 8 units with SmoothDamp and keeps the
 * camera's own y.
 */
using UnityEngine;
using DG.Tweening;

public class MainCamera : MonoBehaviour {

    void Awake()
    {
        instance = this;
    }

    public enum Status
    {
        Stop,
        FollowingBall
    }

    public bool followingBall;
    public static MainCamera instance;
    public Status status;

	float distance;
	float currentVelocity;
	const float targetDistance = 8f;

    public void FollowBall()
    {
		status = Status.FollowingBall;
        // Starting from the real gap keeps the camera from jumping; a gap of 12 shrinks smoothly
        // toward 8.
        distance = Ball.instance.transform.position.z - transform.position.z;
    }

    public void Stop()
    {
        status = Status.Stop;
    }

    void LateUpdate()
    {
		if (status == Status.FollowingBall && Ball.instance != null) {
			// currentVelocity is carried between frames by SmoothDamp, and 0.5 is roughly the time
			// it takes to close the gap.
			distance = Mathf.SmoothDamp (distance, targetDistance, ref currentVelocity, 0.5f);
			// The camera follows half of the ball's x offset, so a ball at x = 4 puts the camera
			// at x = 2.
			transform.position = new Vector3 (Ball.instance.transform.position.x / 2, transform.position.y, Ball.instance.transform.position.z - distance);
        }
    }
}
