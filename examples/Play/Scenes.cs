// The host's part, as the Unity player does it from the project's scenes: scene 0 (home) and scene 1 (game) built from the
// game's real classes with blank placeholder art, frames stepped, input and contacts delivered.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
	/// <summary>
	/// Number of levels: one home page per level, and one map each, Map_1 to Map_3, with lengths
	/// from Level_1 to Level_3.
	/// </summary>
	public const int Levels = 3;

	// Starts the player on scene 0.
	public static void Load()
	{
		// The engine is reset before the build hook is set and scene 0 is loaded. The hook builds
		// home for index 0 and the game for any other index.
		Engine.Reset();
		SceneManager.build = index => { if (index == 0) Home(); else Game(); };
		SceneManager.LoadScene(0);
		// One frame is run after loading, before the caller reads anything.
		Step();
	}

	/// <summary>
	/// A count of 0 or less runs no frame; each frame is one Engine.Frame call.
	/// </summary>
	public static void Step(int frames = 1)
	{
		while (frames-- > 0) Engine.Frame();
	}

	// The newest object of that name: the scene's or the game's copy rather than a prefab.
	public static GameObject Find(string name) => Engine.objects.FindLast(g => g.name == name);

	// Steps until the ball has rolled to z, stopped or gone.
	public static void RollTo(float z)
	{
		// The 5000-frame cap ends the loop if z is never reached. The loop also stops as soon as
		// the ball is missing or inactive, so afterwards the ball can be short of z.
		for (int i = 0; i < 5000 && Ball.instance != null && Ball.instance.gameObject.activeSelf && Ball.instance.transform.position.z < z; i++) Step();
	}

	// The contact that the physics would deliver to the ball: a trigger, or else a collision.
	public static void Touch(string name, bool trigger = true)
	{
		// The message goes to the ball's object by SendMessage. A trigger passes the thing's
		// Collider; a collision passes a fresh Collision whose gameObject is the thing.
		var thing = Find(name);
		Ball.instance.gameObject.SendMessage(trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? thing.GetComponent<Collider>() : new Collision { gameObject = thing });
	}

	public static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) where T : Component, new()
	{
		var component = new GameObject(name).AddComponent<T>();
		// The parent is set before the position, so x, y and z are an offset from the parent, or
		// from the origin when there is none.
		component.transform.parent = parent;
		component.transform.localPosition = new Vector3(x, y, z);
		return component;
	}

	static GameObject Solid(string name, string tag, Transform parent, float x = 0, float z = 0, int layer = 0)
	{
		// Solids stand at y 0; the default layer 0 is Default in LayerMask's table.
		var collider = Add<Collider>(name, parent, x, 0, z);
		collider.gameObject.tag = tag;
		collider.gameObject.layer = layer;
		return collider.gameObject;
	}

	static T Item<T>(string name, Transform parent, float x, float z) where T : Component, new()
	{
		// Items go on layer Item, index 8 in LayerMask's table, and get an Animator before the T
		// component is added.
		var item = Solid(name, "Untagged", parent, x, z, LayerMask.NameToLayer("Item"));
		item.AddComponent<Animator>();
		return item.AddComponent<T>();
	}

	/// <summary>
	/// One named clip per enum name, in declaration order, so each array follows its enum.
	/// </summary>
	static AudioClip[] Clips(Type names) => Enum.GetNames(names).Select(name => new AudioClip { name = name }).ToArray();

	static void Audio()
	{
		var sound = Add<Sound>("Sound");
		sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
		sound.buttonClips = Clips(typeof(Sound.Button));
		sound.otherClips = Clips(typeof(Sound.Others));
	}

	static void Home()
	{
		Add<UICamera>("UICamera");
		Audio();
		Add<UnityCallAndroid>("UnityCallAndroid");
		var home = Add<HomeController>("HomeController");
		home.homeScreen = Add<Transform>("HomeScreen").gameObject;
		home.quitScreen = Add<Transform>("QuitScreen").gameObject;
		home.background = Add<RectTransform>("Background").gameObject;
		home.levelProgressText = Add<Text>("LevelProgress", home.homeScreen.transform);
		home.levelDiamondText = Add<Text>("LevelDiamond", home.homeScreen.transform);
		home.snapScrollRect = Add<SnapScrollRect>("Pages", home.homeScreen.transform);
		// One scroll page per level.
		home.snapScrollRect.screens = Levels;
		home.snapScrollRect.content = Add<Transform>("Content", home.snapScrollRect.transform);
	}

	static GameObject Panel(string name)
	{
		// Every panel starts inactive, 700 units left of the origin.
		var panel = Add<Transform>(name, null, -700).gameObject;
		panel.SetActive(false);
		return panel;
	}

	static void Game()
	{
		// The camera stands 5 above and 8 behind the origin; the ball is built at (0, 0.5, 0).
		var camera = Add<Camera>("Main Camera", null, 0, 5, -8);
		camera.gameObject.tag = "MainCamera";
		camera.gameObject.AddComponent<MainCamera>();
		camera.gameObject.AddComponent<BlurOptimized>().enabled = false;
		camera.gameObject.AddComponent<CameraShake>();
		Add<UICamera>("UICamera");
		Audio();
		var music = Add<Music>("Music");
		music.audioSource = music.gameObject.AddComponent<AudioSource>();
		music.musicClips = Clips(typeof(Music.Type));
		// Prefabs is switched off, and the maps and effect objects are then built as its children,
		// as templates.
		var prefabs = Add<Transform>("Prefabs");
		prefabs.gameObject.SetActive(false);

		var main = Add<MainController>("MainController");
		main.mainCamera = camera.transform;
		main.failScreen = Panel("FailScreen");
		main.completeScreen = Panel("CompleteScreen");
		main.continueScreen = Panel("ContinueScreen");
		main.homeButton = Panel("HomeButton");
		main.progressText = Add<Text>("Progress", main.failScreen.transform);
		main.failDiamondText = Add<Text>("FailDiamond", main.failScreen.transform);
		main.winDiamondText = Add<Text>("WinDiamond", main.completeScreen.transform);
		main.overlayAnim = Add<Animator>("Overlay");
		// Map index 0 holds level 1, because Range(1, Levels) yields 1, 2 and 3.
		main.mapLevels = Enumerable.Range(1, Levels).Select(level => Map(level, prefabs)).ToArray();

		var utils = Add<MonoUtils>("MonoUtils");
		utils.diamondEffect = Add<Transform>("DiamondEffect", prefabs).gameObject;
		utils.itemEffect = Add<Transform>("ItemEffect", prefabs).gameObject;
		utils.cannonShootEffect = Add<Transform>("Missile", prefabs).gameObject;

		var ball = Add<SphereCollider>("Ball", null, 0, 0.5f);
		ball.gameObject.AddComponent<Rigidbody>();
		ball.gameObject.AddComponent<MeshRenderer>();
		ball.gameObject.AddComponent<Ball>();
		Add<ThemeChanger>("Theme").materials = new[] { new MyMaterial { material = new Material() } };
	}

	// A level's map: pieces along z, each a template that the game culls, and the end with the portal last.
	static GameObject Map(int level, Transform prefabs)
	{
		// Along z: start 0, diamonds 20 and 25, drop tiles 35 and 40, fall plate 50, pusher 65,
		// platforms 80 and 90, traps 100 to 105, swings 125 to 135, moving items 150. Then comes
		// the end tile at the level's length, with the portal 20 beyond it.
		var map = Add<Transform>("Map_" + level, prefabs);
		Solid("Tile", "Untagged", Add<Transform>("Start", map));
		var diamonds = Add<Transform>("Diamonds", map, 0, 0, 15);
		Solid("Diamond", "Diamond", diamonds, 0, 5);
		Solid("Diamond2", "Diamond", diamonds, 0, 10);

		var drop = Add<DropTiles>("DropTiles", Add<Transform>("Drop", map, 0, 0, 35));
		Solid("TileDrop", "TileDrop", drop.transform);
		Solid("TileDrop2", "TileDrop", drop.transform, 0, 5);
		var fall = Add<TileFall>("TileFall", Add<Transform>("Fall", map, 0, 0, 50));
		fall.fallSpeed = 10;
		fall.gameObject.tag = "TileFall";
		Solid("FallPlate", "TileFall", fall.transform);
		var fallTire = Solid("FallTire", "Untagged", fall.transform, 3).AddComponent<Tire>();
		fallTire.doOnStart = true;
		var pusher = Solid("Pusher", "Pusher", map, 0, 65).AddComponent<Pusher>();
		pusher.pushHeight = 1;
		pusher.pushTime = 0.5f;
		Platform("Platform", map, false, 80);
		Platform("AutoPlatform", map, true, 90);

		var traps = Add<Transform>("Traps", map, 0, 0, 100);
		Item<Bomb>("Bomb", traps, -3, 0);
		Item<Box>("Box", traps, 3, 0).deltaY = 1;
		Item<BoxShooter>("BoxShooter", traps, -3, 5).deltaY = 1;
		var cannon = Item<Cannon>("Cannon", traps, 3, 5);
		cannon.shootPosition = Add<Transform>("ShootPosition", cannon.transform, 0, 1);
		var swings = Add<Transform>("Swings", map, 0, 0, 125);
		Item<Hammer>("Hammer", swings, -3, 0);
		Item<Hammer2>("Hammer2", swings, 3, 0);
		Item<MyTree>("MyTree", swings, -3, 5);
		Item<Pillar>("Pillar", swings, 3, 5);
		Item<Tower>("Tower", swings, -3, 10);
		Item<Weights>("Weights", swings, 3, 10);
		var moving = Add<Transform>("Moving", map, 0, 0, 150);
		Item<TileMoving>("TileMoving", moving, -3, 0).delta = new Vector3(2, 0, 0);
		Item<Tire>("Tire", moving, 3, 0);

		// The end's z is the levelLength field read from the Level_<n> asset, so each map's length
		// follows its asset.
		var end = Add<Transform>("End", map, 0, 0, Resources.Load<MyLevel>("Level_" + level).levelLength);
		Solid("EndTile", "EndTile", end);
		Solid("Portal", "Portal", end, 0, 20).AddComponent<Portal>();
		return map.gameObject;
	}

	static void Platform(string name, Transform map, bool isAuto, float z)
	{
		var platform = Add<Platform>(name, map, 0, 0, z);
		platform.isAuto = isAuto;
		platform.radius = isAuto ? 15 : -1;
		platform.narrow = Add<Transform>("Narrow", platform.transform).gameObject;
		platform.narrowBright = Add<Transform>("NarrowBright", platform.transform).gameObject;
		// Its collider, named after the platform plus Narrow and tagged Narrow, sits on the narrow
		// object.
		Solid(name + "Narrow", "Narrow", platform.narrow.transform);
	}
}
