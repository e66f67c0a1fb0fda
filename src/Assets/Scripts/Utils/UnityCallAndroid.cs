/*
 * Bridges Unity to the current Android activity: call invokes a named Java method on it and does
 * nothing on other platforms. The public methods taking a string receive results that set
 * rewardIsLoad and rewardIsShow. The first instance persists across scene loads.
 */
using UnityEngine;

public class UnityCallAndroid : MonoBehaviour
{

    public static UnityCallAndroid instance;

    AndroidJavaObject _androidObj = null;

    /// <summary>
    /// Lazily fetches and caches the activity; returns null off Android, so nothing is cached there
    /// and every call retries.
    /// </summary>
    private AndroidJavaObject Android
    {
        get
        {
            if (_androidObj == null)
            {
                AndroidJavaClass jc = null;
                if (Application.platform == RuntimePlatform.Android)
                {
                    jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                }
                if (jc == null) return null;
                _androidObj = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
            return _androidObj;
        }
    }

    /// <summary>
    /// 从Unity调用Android，
    /// </summary>
    /// <param name="funcName"></param>
    public void call(string funcName)
    {
        if (Android == null)
        {
            return;
        }

        // Any exception from the Java call is caught and dropped, so callers get no error signal.
        try
        {
            Android.Call(funcName);
        }
        catch
        {

        }

    }

    void Awake()
    {
        // The first instance survives scene loads; later duplicates remove only this component,
        // not their GameObject.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(this);
        }
    }

    // admob
    public void RequestAdmob()
    {
        call("RequestInterstitial");
    }

    // reward video
    public bool rewardIsLoad = false;
    public bool rewardIsShow = false;
    public void RewardVideoShow()
    {
        // Cleared before showing, so a new "true" load report is needed before the next show.
        rewardIsLoad = false;
        call("RewardVideoShow");
    }
    public void UnityRewardVideoIsLoad()
    {
        call("RewardVideoIsLoad");
    }
    public void RewardVideoIsLoad(string args)
    {
        // Only the exact string "true" sets the flag; any other value leaves it as it was.
        if (args == "true")
        {
            rewardIsLoad = true;
        }
    }
    public void RewardVideoIsPlay(string args)
    {
        rewardIsShow = true;
        Ball.instance.ExtendGame();
        print("HandleRewardBasedVideoRewarded event received for ");
    }
    public void RewardClose(string args)
    {

    }
}
