/*
 * Runs one level's session. Awake loads the level asset and instantiates the level map, and
 * IUpdate then toggles the map's sections around the camera twice a second. Ball calls into this
 * class to end the run. OnFail and OnComplete show their screens, blur the camera and store
 * progress. IsContinue, ExtendGame, NoThanks and ContinueGame drive the single continue offer,
 * which hasOneLife limits to one use per run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets.ImageEffects;

public class MainController : BaseController
{
	/// <summary>
	/// Indexed by level minus one, so level 1 uses element 0.
	/// </summary>
	public GameObject[] mapLevels;
	public GameObject failScreen, completeScreen;
	public GameObject continueScreen;
	public Text progressText, failDiamondText, winDiamondText;
	public GameObject homeButton;
	public Animator overlayAnim ;
	/// <summary>
	/// Duration in seconds of the panel slide-in tweens.
	/// </summary>
	public const float moveTime = 0.4f;
    public Transform mainCamera;

    public Status status;
    public enum Status
    {
        Playing,
        Complete
    }

    [HideInInspector]
    public int numDiamond;
    [HideInInspector]
    public float currentProgress;
    int level;
    int percent;
    Transform levelTransform;
    /// <summary>
    /// The children of the instantiated map that IUpdate toggles on and off.
    /// </summary>
    List<Transform> templates = new List<Transform>();
    [HideInInspector]
    public MyLevel myLevel;

	public static MainController instance;

	/// <summary>
	/// Cleared by ExtendGame, after which Ball's reward check always fails, so only one continue is
	/// offered.
	/// </summary>
	public bool hasOneLife = true;

    protected override void Awake()
    {
		base.Awake ();

        instance = this;

        // myLevel is loaded before the map because Ball.Start reads ballSpeed from it.
        level = LevelController.GetCurrentLevel();
		myLevel = Resources.Load<MyLevel> ("Level_" + level);

        // If no map prefab exists for this level, nothing is instantiated and templates stays
        // empty.
        if (level - 1 < mapLevels.Length)
        {
            levelTransform = Instantiate(mapLevels[level - 1]).transform;

            // The loop stops at childCount - 1, so the last child is never added and never
            // toggled.
            for (int i = 0; i < levelTransform.childCount - 1; i++)
            {
                templates.Add(levelTransform.GetChild(i));
            }
        }
		InvokeRepeating ("IUpdate", 0, 0.5f);
    }

    protected override void Start()
    {
		hasOneLife = true;
        base.Start();
    }

	/// <summary>
	/// With the camera at z=100 the window is 80..150. A section starting at z=160 is hidden. A
	/// section whose next sibling starts at 75 is also hidden, because it lies entirely behind the
	/// camera. The last section is judged only against the forward bound.
	/// </summary>
	void IUpdate()
	{
		for(int i = 0; i < templates.Count; i ++)
		{
			float cameraZBackward =  mainCamera.position.z - 20;
			float cameraZForward = mainCamera.position.z + 50;

			if (i+1 < templates.Count && templates[i+1].position.z < cameraZBackward
				|| templates[i].position.z > cameraZForward)
			{
                templates[i].gameObject.SetActive (false);
			}
			else
			{
                templates[i].gameObject.SetActive(true);
            }
		}
	}

	public void OnFail()
	{
        failScreen.SetActive(true);
        iTween.MoveTo(failScreen, iTween.Hash("x", 0, "isLocal", true, "time", moveTime));

		overlayAnim.SetTrigger("on");
		homeButton.SetActive (true);

        // Progress is the share of levelLength reached, capped at 99 so a fail never counts as
        // complete; 450/500 gives 90%, and 520/500 gives 104, which becomes 99.
        percent = (int)((currentProgress / myLevel.levelLength) * 100);
        percent = Mathf.Min(percent, 99);
        progressText.text = percent + "%";

        failDiamondText.text = numDiamond + "/" + myLevel.totalDiamond;
        SavePrefs();

        MainCamera.instance.GetComponent<BlurOptimized>().enabled = true;

        status = Status.Complete;
        // The interstitial is delayed one second, after the fail panel's slide has started.
        Timer.Schedule (this, 1, () =>
        {
       		CUtils.ShowInterstitialAd();
        });
	}
    public void IsContinue()
    {
        continueScreen.SetActive(true);
        iTween.MoveTo(continueScreen, iTween.Hash("x", 0, "isLocal", true, "time", moveTime));

        overlayAnim.SetTrigger("on");
    }

    /// <summary>
    /// hasOneLife is cleared before showing the video, so a later death cannot offer a second
    /// continue; the video is shown only if the load check reports it ready.
    /// </summary>
    public void ExtendGame()
    {
		hasOneLife = false;
        UnityCallAndroid.instance.UnityRewardVideoIsLoad ();

		if (UnityCallAndroid.instance.rewardIsLoad)	UnityCallAndroid.instance.RewardVideoShow ();

    }

    public void NoThanks()
    {
        // Slides the offer off-screen to x = -700, then runs the normal fail path through Ball.
        iTween.MoveTo(continueScreen, iTween.Hash("x", -700, "isLocal", true, "time", 0.2f));

		overlayAnim.SetTrigger("off");
        Ball.instance.OnFail();
    }

    public void ContinueGame()
    {
        iTween.MoveTo(continueScreen, iTween.Hash("x", -700, "isLocal", true, "time", moveTime));
        overlayAnim.SetTrigger("off");
    }

    public void OnComplete()
	{
        completeScreen.SetActive(true);
        iTween.MoveTo(completeScreen, iTween.Hash("x", 0, "isLocal", true, "time", moveTime));

		overlayAnim.SetTrigger("on");
        winDiamondText.text = numDiamond + "/" + myLevel.totalDiamond;

        percent = 100;
        SavePrefs();

        MainCamera.instance.GetComponent<BlurOptimized>().enabled = true;

        status = Status.Complete;
    }

    /// <summary>
    /// Progress and diamond count are written only when this result beats the stored percent, so an
    /// equal or worse run leaves both unchanged.
    /// </summary>
    void SavePrefs()
    {
        int progress = Utils.GetProgress(level);

        if (percent > progress)
        {
            Utils.SetProgress(level, percent);
            Utils.SetNumDiamond(level, numDiamond);
        }
    }

    public IEnumerator PlayFailSound()
    {
        yield return new WaitForSeconds(0.5f);
        Sound.instance.Play(Sound.Others.Fail);
    }
}
