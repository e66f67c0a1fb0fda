using System;
using System.Collections;
using UnityEngine;

public class Timer
{
	public static void Schedule(MonoBehaviour behaviour, float delay, Action task)
	{
		behaviour.StartCoroutine(DoTask(delay, task));
	}

	static IEnumerator DoTask(float delay, Action task)
	{
		yield return new WaitForSeconds(delay);
		task();
	}
}
