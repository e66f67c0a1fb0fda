// Stand-in for the rest of the Unity engine that src/ calls: time, input, screen, log, resources, prefs, and plain
// stand-ins of physics, rendering, animation, audio output, UI and the Android side (none of them is rebuilt).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime = 0.02f, time, timeScale = 1;
	}

	// What the host sets: the mouse button 0, the pointer and the axes.
	public static class Input
	{
		public static bool mouse;
		public static Vector3 mousePosition;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool GetMouseButton(int button) => mouse;
		public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
	}

	public static class Screen
	{
		public static int width = 640, height = 1136;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogFormat(string format, params object[] args) => Console.WriteLine(format, args);
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static void Quit() => Debug.Log("Application.Quit");
	}

	public class ScriptableObject : Object { }

	public static class Resources
	{
		// Reads the fields of Assets/Resources/<path>.asset (Unity's YAML, "name: value" lines) copied beside the build.
		public static T Load<T>(string path) where T : Object, new()
		{
			var file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path + ".asset");
			if (!File.Exists(file)) return null;
			var asset = new T { name = path };
			foreach (var line in File.ReadAllLines(file))
			{
				var pair = line.Split(':', 2);
				var field = typeof(T).GetField(pair[0].Trim());
				if (field != null && pair.Length == 2)
					field.SetValue(asset, Convert.ChangeType(pair[1].Trim(), field.FieldType, CultureInfo.InvariantCulture));
			}
			return asset;
		}
	}

	public static class LayerMask
	{
		// The project's layers: Unity's built-in ones, then the game's.
		static string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Item" };
		public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public class HideInInspector : Attribute { }

	// No physics: the host moves things and delivers the contacts.
	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public void MovePosition(Vector3 position) => transform.position = position;
		public void MoveRotation(Quaternion rot) => transform.rotation = rot;
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class SphereCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class MeshRenderer : Component
	{
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		public static Camera main => Engine.objects.Find(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>();
	}

	// No animation: a trigger is printed; the host delivers animation events.
	public class Animator : Behaviour
	{
		public void SetTrigger(string name) => Debug.Log(gameObject.name + " animator: " + name);
	}

	public class AudioClip : Object { }

	// No audio output: what is played is printed.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() => Debug.Log("music: " + clip.name);
		public void Stop() => Debug.Log("music: stop");
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) => Debug.Log("sound: " + clip.name);
	}

	// No Android side here: nothing answers.
	public class AndroidJavaObject
	{
		public void Call(string methodName) { }
		public T GetStatic<T>(string fieldName) => default;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
