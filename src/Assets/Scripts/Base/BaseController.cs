/*
 * Base MonoBehaviour whose Start subscribes the pause handler to CUtils.onApplicationPause and
 * initialises UICamera; the pause handler only logs the state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BaseController : MonoBehaviour
{
	protected virtual void Awake()
	{

	}

	protected virtual void Start ()
	{
		CUtils.onApplicationPause += OnApplicationPause;

		UICamera.instance.InitCamera ();
	}

	#region Application events

	protected virtual void OnApplicationPause(bool isPaused)
	{
		Debug.LogFormat ("OnApplicationPause {0}", isPaused);
	}

	#endregion
}
