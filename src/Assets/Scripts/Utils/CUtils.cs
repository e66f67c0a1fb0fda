using System;
using UnityEngine.SceneManagement;

public class CUtils
{
	public static Action<bool> onApplicationPause;

	public static void LoadScene(int sceneIndex, bool isAutoShowAdReward)
	{
		SceneManager.LoadScene(sceneIndex);
	}

	public static void ShowInterstitialAd()
	{
		UnityCallAndroid.instance.RequestAdmob();
	}
}
