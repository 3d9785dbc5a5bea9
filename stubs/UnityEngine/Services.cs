// Stand-in for the Unity engine: time, physics, input, camera, application, prefs and logging. Not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

		// Hits the nearest enabled box collider, along the ray's z, whose box holds the ray's x and y.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			foreach (BoxCollider box in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>())
				.Where(b => b.enabled).OrderBy(b => Math.Abs(b.transform.position.z + b.center.z - ray.origin.z)))
			{
				Vector3 c = box.transform.position + box.center;
				// Only the origin's x and y are tested; the ray's direction is ignored, so boxes
				// behind the origin are hit too, unlike Unity's Raycast.
				if (Math.Abs(ray.origin.x - c.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - c.y) <= box.size.y / 2)
				{
					hitInfo.collider = box;
					return true;
				}
			}
			return false;
		}
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		internal static readonly HashSet<int> buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>(), clicks = new HashSet<int>(), releases = new HashSet<int>();

		public static Vector3 mousePosition { get; set; } // the setter is HOST
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetMouseButtonDown(int button) => buttonsDown.Contains(button);
		public static bool GetMouseButtonUp(int button) => buttonsUp.Contains(button);

		// The changes the host made since the last frame hold for this frame alone.
		internal static void BeginFrame()
		{
			down.Clear(); down.UnionWith(pressed); pressed.Clear();
			buttonsDown.Clear(); buttonsDown.UnionWith(clicks); clicks.Clear();
			buttonsUp.Clear(); buttonsUp.UnionWith(releases); releases.Clear();
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60;
		public float fov { get => fieldOfView; set => fieldOfView = value; }
		public CameraClearFlags clearFlags { get; set; }

		public static Camera main => Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		/// <summary>
		/// The screen point is used directly as world x and y, with the ray pointing along +z,
		/// unlike Unity, which projects the point through the camera.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; }
		public static int loadedLevel => SceneManager.loaded;
		public static void LoadLevel(string name) => SceneManager.Ask(SceneManager.scenes.FindIndex(s => s.name == name), name);
		public static void LoadLevel(int index) => SceneManager.Ask(index, "#" + index);
		public static void OpenURL(string url) => Console.WriteLine("[Application] OpenURL " + url);
		public static void Quit() => Console.WriteLine("[Application] Quit");
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear(); // HOST (Unity's own API)
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine("[Log] " + message);
		internal static void LogError(object message) => Console.WriteLine("[Error] " + message);
	}

	public class Material
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0; // HOST reads it (Unity's own API)
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; } = new Material();
	}
}

namespace UnityEngine.SceneManagement
{
	// Where scene loading lives: the scenes the host registered in build order, each with the code that builds it.
	public static class SceneManager
	{
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int loaded = -1, pending = -1;

		internal static void Ask(int index, string name)
		{
			if (index < 0 || index >= scenes.Count) Debug.LogError("Scene '" + name + "' is not in the build");
			else pending = index;
		}

		// Destroys every object not kept by DontDestroyOnLoad, then builds the scene.
		internal static void Load(int index)
		{
			pending = -1;
			foreach (GameObject o in Engine.objects.Where(o => o.transform.parent == null && !o.kept).ToList()) o.DestroyNow();
			loaded = index;
			scenes[index].build();
		}
	}
}
