/*
 * Provides the shared trigger for level objects whose Animator stays disabled until DoAction runs.
 * An object fires once at Start when doOnStart is set. Otherwise Update fires it when the ball
 * comes within radius of it along z. A radius of -1 turns the proximity check off, leaving any
 * triggering to other callers.
 */
using UnityEngine;

public class ActionObject : MonoBehaviour 
{
	public bool doOnStart;
	bool doingAction;
	float distance;
	public float radius = 15f;

	Animator anim;
	protected virtual void Start()
	{
		anim = GetComponent<Animator> ();
		if(anim != null)
		{
			anim.enabled = false;
		}

		if(doOnStart)
		{
			DoAction();
		}
	}

	void Update () 
	{
		if(!doOnStart && radius != -1f)
		{
			if(!doingAction 
			&& Ball.instance != null)
			{
				// A positive distance means the object is still ahead of the ball. If the ball has
				// already passed it, the object is marked done without acting, so it never fires
				// late.
				distance = transform.position.z - Ball.instance.transform.position.z;
				if(distance < 0)
				{
					doingAction = true;
				}
				else if(distance < radius)
				{
					DoAction ();	
				}
			}
		}
	}

	protected virtual void DoAction()
	{
		if(anim != null)
		{
			anim.enabled = true;
		}
		doingAction = true;
	}
}
