/*
 * Scene singleton holding effect prefabs; ShakeCamera sets intensity and decay on the main
 * camera's CameraShake and starts it, ignoring calls while a shake is already running.
 */
using UnityEngine;

public class MonoUtils : MonoBehaviour {

	public static MonoUtils instance;

	public GameObject diamondEffect;
	public GameObject itemEffect;
	public GameObject cannonShootEffect;

	void Awake()
	{
		instance = this;
	}

	public void ShakeCamera(float intensity = 0.5f, float decay = 0.05f)
	{
		CameraShake cameraShake = Camera.main.GetComponent<CameraShake> ();
		if (!cameraShake.shaking)
		{
			cameraShake.shake_intensity_max = intensity;
			cameraShake.shake_decay = decay;
			cameraShake.Shake ();		
		}
	}
}
