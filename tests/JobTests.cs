using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/JOBS.md, then the rules they rest on, all through the example's scenes.
public class JobTests
{
	StringWriter log = new StringWriter();

	public JobTests()
	{
		Console.SetOut(log);
		Scenes.Load();
	}

	static string Text(string name) => Scenes.Find(name).GetComponent<Text>().text;
	static (float x, float y, float z) At(string name)
	{
		var p = Scenes.Find(name).transform.position;
		return (MathF.Round(p.x, 2), MathF.Round(p.y, 2), MathF.Round(p.z, 2));
	}

	static void Play(int level)
	{
		Scenes.Find("HomeController").SendMessage("OnClick", level);
		Scenes.Step(2);
		Input.axes["Vertical"] = 1;
	}

	static void Drag(float from, float to)
	{
		Input.mouse = true;
		Input.mousePosition = new Vector3(from, 0, 0);
		Scenes.Step();
		Input.mousePosition = new Vector3(to, 0, 0);
		Scenes.Step();
		Input.mouse = false;
		Scenes.Step();
	}

	[Fact]
	public void HomePageShowsTheSavedPagesProgressAndDiamonds()
	{
		Utils.SetCurrentPage(1);
		Utils.SetProgress(2, 40);
		Utils.SetNumDiamond(2, 7);
		SceneManager.LoadScene(0);
		Scenes.Step();
		Assert.Equal(("40%", "7/20"), (Text("LevelProgress"), Text("LevelDiamond")));
	}

	[Fact]
	public void DragTurnsThePageAndRemembersIt()
	{
		Utils.SetProgress(2, 30);
		Drag(300, 280);
		Assert.Equal(("0%", 0f), (Text("LevelProgress"), At("Content").x));
		Drag(300, 100);
		Assert.Equal(("30%", "0/20", 1, -6.4f), (Text("LevelProgress"), Text("LevelDiamond"), Utils.GetCurrentPage(), At("Content").x));
	}

	[Fact]
	public void PagesAreClampedAndTheLastIsNotSaved()
	{
		Drag(100, 300);
		Assert.Equal(0f, At("Content").x);
		for (int i = 0; i < 3; i++) Drag(300, 100);
		Assert.Equal((-12.8f, 1), (At("Content").x, Utils.GetCurrentPage()));
	}

	[Fact]
	public void TappingALevelOpensTheGameOnThatLevel()
	{
		Play(2);
		Assert.Contains("sound: Default", log.ToString());
		Assert.Equal(new object[] { 220, 20, 15f }, new object[] { MainController.instance.myLevel.levelLength, MainController.instance.myLevel.totalDiamond, Ball.instance.speed });
		Assert.True(Scenes.Find("Map_2(Clone)").activeSelf);
	}

	[Fact]
	public void QuitScreenSlidesInAndOut()
	{
		var home = Scenes.Find("HomeController").GetComponent<HomeController>();
		home.OnQuitClick();
		Scenes.Step(30);
		Assert.Equal((6.4f, 0f), (At("HomeScreen").x, At("QuitScreen").x));
		Screen.width = 768;
		Scenes.Step();
		Assert.Equal((7.68f, 0f), (At("HomeScreen").x, At("QuitScreen").x));
		home.OnQuitCancel();
		Scenes.Step(30);
		Assert.Equal((0f, -7.68f), (At("HomeScreen").x, At("QuitScreen").x));
		home.OnQuit();
		Assert.Contains("Application.Quit", log.ToString());
	}

	[Fact]
	public void BallWaitsThenRollsAndSteers()
	{
		Play(1);
		Input.axes.Clear();
		Scenes.Step(5);
		Assert.Equal(0f, At("Ball").z);
		Input.axes["Horizontal"] = 1;
		Scenes.Step(11);
		Assert.Equal((2.2f, 2.8f), (At("Ball").x, At("Ball").z));
		Input.axes.Clear();
		Input.mouse = true;
		Input.mousePosition = new Vector3(10, 0, 0);
		Scenes.Step();
		Input.mousePosition = new Vector3(-100, 0, 0);
		Scenes.Step();
		Assert.Equal(0f, At("Ball").x);
		Scenes.Step(100);
		Assert.Equal(At("Ball").z - 8, At("Main Camera").z, 1);
		Assert.Contains("music: Main", log.ToString());
	}

	[Fact]
	public void MapPiecesFarFromTheCameraAreSwitchedOff()
	{
		Play(1);
		Scenes.Step();
		Assert.Equal((true, false), (Scenes.Find("Diamonds").activeSelf, Scenes.Find("Pusher").activeSelf));
		Scenes.RollTo(100);
		Scenes.Step(25);
		Assert.Equal((false, true), (Scenes.Find("Start").activeSelf, Scenes.Find("Pusher").activeSelf));
	}

	[Fact]
	public void DiamondsAreCollectedAndThePortalCompletesTheLevel()
	{
		Play(1);
		Scenes.RollTo(20);
		var diamond = Scenes.Find("Diamond");
		Scenes.Touch("Diamond");
		Scenes.Touch("Diamond2");
		Scenes.Step();
		Assert.Equal((2, 2), (MainController.instance.numDiamond, log.ToString().Split('\n').Count(l => l.Trim() == "sound: HitDiamond")));
		Assert.True(diamond == null && Scenes.Find("DiamondEffect(Clone)") != null);
		Scenes.RollTo(200);
		Scenes.Touch("EndTile", trigger: false);
		Scenes.Step(49);
		Assert.DoesNotContain("sound: Win", log.ToString());
		Scenes.Step(2);
		Assert.Equal(MainCamera.Status.Stop, MainCamera.instance.status);
		Assert.Contains("music: stop\nsound: Win", log.ToString().Replace("\r", ""));
		Scenes.RollTo(220);
		Scenes.Touch("Portal");
		Assert.True(Scenes.Find("Main Camera").GetComponent<CameraShake>().shaking);
		Scenes.Step(30);
		Assert.Equal(("2/20", 100, 2, 0f), (Text("WinDiamond"), Utils.GetProgress(1), Utils.GetNumDiamond(1), At("CompleteScreen").x));
		Assert.True(Scenes.Find("Main Camera").GetComponent<BlurOptimized>().enabled);
	}

	[Fact]
	public void HittingAnObstacleFails()
	{
		Play(1);
		Scenes.RollTo(100);
		Scenes.Touch("Bomb");
		Scenes.Step(24);
		Assert.Equal(("50%", "0/20", 50, 0f), (Text("Progress"), Text("FailDiamond"), Utils.GetProgress(1), At("FailScreen").x));
		Assert.Equal((true, true), (Scenes.Find("Main Camera").GetComponent<BlurOptimized>().enabled, Scenes.Find("HomeButton").activeSelf));
		Assert.DoesNotContain("sound: Fail", log.ToString());
		Scenes.Step(2);
		Assert.Contains("sound: HitItems", log.ToString());
		Assert.Contains("sound: Fail", log.ToString());
		Scenes.Step(25); // the interstitial ad is asked for after 1 s; no Android side answers here
	}

	[Fact]
	public void ProgressIsCappedAt99AndSavedOnlyWhenBetter()
	{
		Play(1);
		Scenes.RollTo(199.9f);
		Ball.instance.transform.position = new Vector3(0, -6, 199.9f);
		Scenes.Step();
		Assert.Equal(("99%", 99), (Text("Progress"), Utils.GetProgress(1)));
		SceneManager.LoadScene(0);
		Scenes.Step();
		Play(1);
		Scenes.RollTo(20);
		Scenes.Touch("Diamond");
		Scenes.RollTo(30);
		Ball.instance.transform.position = new Vector3(0, -6, 30);
		Scenes.Step();
		Assert.Equal(("15%", 99, 0), (Text("Progress"), Utils.GetProgress(1), Utils.GetNumDiamond(1)));
	}

	[Fact]
	public void ContinueAfterTheRewardVideoBringsTheBallBack()
	{
		Play(1);
		var android = Scenes.Find("UnityCallAndroid");
		android.SendMessage("RewardVideoIsLoad", "true");
		Scenes.RollTo(100);
		Scenes.Touch("Bomb");
		Scenes.Step(30);
		Assert.Equal((true, false, 0f), (Scenes.Find("ContinueScreen").activeSelf, Scenes.Find("FailScreen").activeSelf, At("ContinueScreen").x));
		MainController.instance.ExtendGame();
		android.SendMessage("RewardVideoIsPlay", "");
		Scenes.Step(10);
		Assert.Equal((0f, 0.5f), (At("Ball").x, At("Ball").y));
		Assert.True(Ball.instance.GetComponent<MeshRenderer>().material.color.a < 1);
		Scenes.Touch("Bomb");
		Scenes.Step(150);
		Assert.Equal((-700f, 1f), (At("ContinueScreen").x, Ball.instance.GetComponent<MeshRenderer>().material.color.a));
		Assert.True(At("Ball").z > 110);
		Scenes.Touch("Hammer");
		Assert.True(Scenes.Find("FailScreen").activeSelf);
	}

	[Fact]
	public void ContinueIsOfferedOnlyWithALoadedVideoAndTheFirstLife()
	{
		Play(1);
		Scenes.RollTo(100);
		Scenes.Touch("Bomb");
		Assert.Equal((false, true), (Scenes.Find("ContinueScreen").activeSelf, Scenes.Find("FailScreen").activeSelf));
		SceneManager.LoadScene(0);
		Scenes.Step();
		Play(1);
		Scenes.Find("UnityCallAndroid").SendMessage("RewardVideoIsLoad", "true");
		Scenes.RollTo(100);
		Ball.instance.transform.position = new Vector3(0, -6, 100);
		Scenes.Step();
		Assert.Equal((true, false), (Scenes.Find("ContinueScreen").activeSelf, Scenes.Find("FailScreen").activeSelf));
		MainController.instance.NoThanks();
		Scenes.Step();
		Assert.Equal(("50%", true), (Text("Progress"), Scenes.Find("FailScreen").activeSelf));
	}

	[Fact]
	public void TilesDropFallPushAndMove()
	{
		Play(1);
		Scenes.RollTo(35);
		Scenes.Touch("TileDrop", trigger: false);
		Scenes.Touch("TileDrop2", trigger: false);
		Scenes.Step(10);
		Assert.Equal((-3.96f, false), (At("DropTiles").y, Scenes.Find("TileDrop").GetComponent<Collider>().enabled));
		Scenes.RollTo(50);
		Scenes.Touch("FallPlate", trigger: false);
		Scenes.Step(11);
		var tire = At("FallTire");
		Scenes.Step(9);
		Assert.Equal((false, tire.x), (Scenes.Find("FallTire").GetComponent<Collider>().enabled, At("FallTire").x));
		Assert.True(At("TileFall").y < 0);
		Scenes.RollTo(58);
		Scenes.Touch("Pusher", trigger: false);
		Scenes.Step(10);
		Assert.Equal((0.8f, false), (At("Pusher").y, Scenes.Find("Pusher").GetComponent<Collider>().enabled));
		Assert.True(At("Ball").y > 2);
		Scenes.Touch("PlatformNarrow");
		Scenes.Step(10);
		Assert.Equal((-2f, true), (At("Platform").x, Scenes.Find("NarrowBright").activeSelf));
		Scenes.Step(60);
		Assert.Equal((false, false, 0f), (Scenes.Find("DropTiles").activeSelf, Scenes.Find("TileFall").activeSelf, At("Pusher").y));
	}

	[Fact]
	public void ObstaclesActWhenTheBallIsNear()
	{
		Play(1);
		Scenes.RollTo(100);
		Scenes.Step(30);
		Assert.Equal((4f, 2f, 0f), (At("Bomb").y, At("Box").z - 100, At("BoxShooter").y));
		Assert.True(Scenes.Find("Missile(Clone)").transform.position.z > 106);
		Assert.Equal((-2f, true, false), (At("AutoPlatform").x, Scenes.Find("NarrowBright").activeSelf, Scenes.Find("Narrow").activeSelf));
		Scenes.RollTo(125);
		Scenes.Step(20);
		Scenes.Find("Weights").SendMessage("Shake");
		Assert.True(Scenes.Find("Main Camera").GetComponent<CameraShake>().shaking);
		Assert.True(Scenes.Find("Hammer").transform.rotation.w < 0.99f);
		foreach (var line in new[] { "sound: CannonShoot", "sound: Rotate", "sound: HitGround", "MyTree animator: up", "Pillar animator: up", "Tower animator: up", "Weights animator: move" })
			Assert.Contains(line, log.ToString());
		var tile = At("TileMoving").x;
		var tire = At("Tire").x;
		Scenes.Step(25);
		Assert.True(At("TileMoving").x > tile && At("Tire").x > tire);
		Scenes.Step(100);
		Assert.True(At("TileMoving").x < -1.5f && At("Tire").x < 5);
	}

	[Fact]
	public void ObstaclesActOnlyWithinTheirRadiusOrAtStartAndNeverOncePassed()
	{
		Play(1);
		Scenes.RollTo(70);
		Assert.NotEqual(3f, At("FallTire").x);
		Assert.Equal((0f, 0f, -2f), (At("Bomb").y, At("AutoPlatform").x, At("BoxShooter").y));
		Ball.instance.transformPosition = new Vector3(0, 0.5f, 101);
		Scenes.Step(2);
		Ball.instance.transformPosition = new Vector3(0, 0.5f, 88);
		Scenes.Step(30);
		Assert.Equal((0f, 100f, 0f), (At("Bomb").y, At("Box").z, At("BoxShooter").y));
		Scenes.RollTo(91);
		Assert.Equal(0f, At("Platform").x);
	}

	[Fact]
	public void ThemeTurnsItsFirstMaterialBlack()
	{
		Play(1);
		Assert.Equal(Color.black, Scenes.Find("Theme").GetComponent<ThemeChanger>().materials[0].material.color);
	}

	[Fact]
	public void PauseIsLogged()
	{
		Scenes.Find("HomeController").SendMessage("OnApplicationPause", true);
		Assert.Contains("OnApplicationPause True", log.ToString());
	}

	[Fact]
	public void OneAndroidBridgeLivesAcrossScenesAndLoadsNoVideo()
	{
		var android = UnityCallAndroid.instance;
		Play(1);
		Scenes.RollTo(100);
		Scenes.Touch("Bomb");
		SceneManager.LoadScene(0);
		Scenes.Step();
		Assert.Equal((android, 1), (UnityCallAndroid.instance, Engine.objects.Count(g => g.GetComponent<UnityCallAndroid>() != null)));
		Assert.True(Scenes.Find("UnityCallAndroid").GetComponent<UnityCallAndroid>() == null && !android.rewardIsLoad);
	}
}
