/*
 * Drives the home menu, which is a paged level picker with a sliding quit-confirmation panel.
 * Start subscribes to page changes and screen-size changes, restores the saved page, and places
 * the panels. The quit panel sits one virtual width to the left of the home panel. OnQuitClick and
 * OnQuitCancel slide both panels together by that width. The isQuitScreen flag records which panel
 * is showing, so OnScreenSizeChanged can snap both panels back into place after a resize.
 */
using System.Collections. Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HomeController : BaseController
{
    public GameObject homeScreen, quitScreen;
    public GameObject background;
    public Text levelProgressText, levelDiamondText;

    const float moveTime = 0.4f;
    bool isQuitScreen;
    public SnapScrollRect snapScrollRect;

    protected override void Start()
    {
        base.Start();        

        snapScrollRect.onPageChanged += OnPageChanged;
        snapScrollRect.SetPage(Utils.GetCurrentPage());

        // The background is scaled from a 640x1150 reference by virtualWidth/640; a virtual width
        // of 720 gives a factor of 1.125 and a size of 720x1293.75.
        float aspectRatio = UICamera.instance.virtualWidth / 640f;
        background.GetComponent<RectTransform>().sizeDelta = new Vector2(640 * aspectRatio, 1150 * aspectRatio);
        OnScreenSizeChanged();
        UICamera.instance.onScreenSizeChanged += OnScreenSizeChanged;
    }

    private void OnScreenSizeChanged()
    {
        float aspectRatio = UICamera.instance.virtualWidth / 640f;
        background.GetComponent<RectTransform>().sizeDelta = new Vector2(640 * aspectRatio, 1150 * aspectRatio);

        if (isQuitScreen)
        {
            quitScreen.transform.SetX(0f);
            // The offset is virtualWidth/100 in world units, so a width of 640 places the hidden
            // panel 6.4 units away.
            homeScreen.transform.SetX(UICamera.instance.virtualWidth / 100f);
        }
        else
        {
            quitScreen.transform.SetX(-UICamera.instance.virtualWidth / 100f);
            homeScreen.transform.SetX(0f);
        }
    }

    public void OnClick(int level)
    {
        LevelController.SetCurrentLevel(level);
        CUtils.LoadScene(1, isAutoShowAdReward : false);
        Sound.instance.PlayButton(Sound.Button.Default);
    }

    public void OnQuitClick()
    {
        isQuitScreen = true;
        // Both panels move by the same amount at once, so their spacing is kept while the quit
        // panel slides into view.
        iTween.MoveBy(homeScreen, Vector3.right * UICamera.instance.virtualWidth / 100f, moveTime);
        iTween.MoveBy(quitScreen, Vector3.right * UICamera.instance.virtualWidth / 100f, moveTime);
    }

    public void OnQuit()
    {
        Application.Quit();
    }

    public void OnQuitCancel()
    {
        isQuitScreen = false;
        iTween.MoveBy(homeScreen, Vector3.left * UICamera.instance.virtualWidth / 100f, moveTime);
        iTween.MoveBy(quitScreen, Vector3.left * UICamera.instance.virtualWidth / 100f, moveTime);
    }

    void OnPageChanged(int index)
    {
        // Page indexes are zero-based and levels are one-based, so page 0 shows level 1.
        var level = index + 1;
        levelProgressText.text = Utils.GetProgress(level) + "%";
        levelDiamondText.text = Utils.GetNumDiamond(level) + "/20";

        // The page is saved only while the level is below screens; with 5 screens, pages 0 to 3
        // are saved and page 4 is not.
        if (level < snapScrollRect.screens)
        {
            Utils.SetCurrentPage (index);
        }
    }
}
