// Stand-in for the Unity engine: the frame loop and the calls (HOST) with which the example and the
// tests do what the Unity player does. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Frames here are a fixed 1/60 s, so Time.deltaTime is always that times timeScale,
		/// whereas in Unity it follows the real time of each frame.
		/// </summary>
		public const float step = 1 / 60f;

		// HOST: empties the scene and restores the static state.
		public static void Reset()
		{
			Engine.objects.Clear();
			Engine.routines.Clear();
			Engine.destroys.Clear();
			SceneManager.scenes.Clear();
			SceneManager.loaded = SceneManager.pending = -1;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Application.targetFrameRate = 0;
			Physics.gravity = new Vector3(0, -9.81f, 0);
			PlayerPrefs.DeleteAll();
			RenderSettings.skybox = new Material();
			Input.held.Clear(); Input.pressed.Clear(); Input.clicks.Clear(); Input.releases.Clear();
			Input.BeginFrame();
			Input.mousePosition = Vector3.zero;
			Engine.mouseTarget = null;
		}

		// HOST: scenes in build order, each with the code that builds its objects.
		public static void AddScene(string name, Action build) => SceneManager.scenes.Add((name, build));
		public static void Load(string name) => SceneManager.Load(SceneManager.scenes.FindIndex(s => s.name == name));

		// HOST: runs frames of a fixed step of 1/60 s.
		public static void Frames(int count = 1)
		{
			for (int i = 0; i < count; i++) Engine.Frame();
		}
		public static void Seconds(float seconds) => Frames((int)Math.Ceiling(seconds / step - 0.001f));

		public static void Press(KeyCode key) { Input.held.Add(key); Input.pressed.Add(key); }
		public static void Release(KeyCode key) => Input.held.Remove(key);
		public static void MouseDown(int button = 0) => Input.clicks.Add(button);
		public static void MouseUp(int button = 0) => Input.releases.Add(button);

		// HOST: a click at a screen point: press, a frame, release, a frame.
		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			MouseDown();
			Frames();
			MouseUp();
			Frames();
		}

		// HOST: A enters B: OnTriggerEnter(collider of A) to B's MonoBehaviours, and the other way round.
		public static void Enter(Collider a, GameObject b) => Contact("OnTriggerEnter", a, b);
		public static void Exit(Collider a, GameObject b) => Contact("OnTriggerExit", a, b);

		static void Contact(string message, Collider a, GameObject b)
		{
			Collider other = b.GetComponent<Collider>();
			// Neither isTrigger nor a Rigidbody is checked in this stub, whereas Unity sends
			// trigger messages only when one of the colliders is a trigger and one of the objects
			// has a Rigidbody.
			if (!a.enabled || other == null || !other.enabled || !a.gameObject.activeInHierarchy || !b.activeInHierarchy) return;
			b.Send(message, a, true, SendMessageOptions.DontRequireReceiver);
			a.gameObject.Send(message, other, true, SendMessageOptions.DontRequireReceiver);
		}
	}

	static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object target, float at)> destroys = new List<(Object, float)>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static GameObject mouseTarget;
		static int frame;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int steppedIn;
		}

		static IEnumerable<MonoBehaviour> Live() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Behaviours).Where(b => b.enabled && !b.destroyed).ToList();

		static bool IsLive(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

		internal static void Frame()
		{
			frame++;
			Time.deltaTime = Host.step * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			// Rigidbodies step once per frame before Update in this stub, whereas Unity moves them
			// in its fixed physics step, by default every 0.02 s.
			foreach (Rigidbody body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
				body.Step();
			foreach (MonoBehaviour b in Live()) Begin(b);
			Mouse();
			foreach (MonoBehaviour b in Live())
				if (IsLive(b))
				{
					Begin(b);
					b.Invoke("Update", false, null);
				}
			foreach (Routine r in routines.ToList())
				if (r.steppedIn < frame && Time.time + 0.0001f >= r.resumeAt && routines.Contains(r)) Step(r);
			foreach (var d in destroys.Where(d => d.at <= Time.time + 0.0001f).ToList())
			{
				destroys.Remove(d);
				if (!d.target.destroyed) d.target.DestroyNow();
			}
			if (SceneManager.pending >= 0) SceneManager.Load(SceneManager.pending);
		}

		static void Begin(MonoBehaviour b)
		{
			if (!b.enableSent) b.CallEnable();
			if (b.started || !IsLive(b)) return;
			b.started = true;
			b.Invoke("Start", false, null);
		}

		// OnMouseUp goes to the collider's object that the button went down on.
		static void Mouse()
		{
			// Only OnMouseUp is sent in this stub, whereas Unity also sends OnMouseDown,
			// OnMouseDrag and OnMouseUpAsButton.
			if (Input.GetMouseButtonDown(0) && Camera.main is Camera cam && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
				mouseTarget = hit.collider.gameObject;
			if (Input.GetMouseButtonUp(0) && mouseTarget)
			{
				mouseTarget.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				mouseTarget = null;
			}
		}

		internal static Coroutine Run(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.steppedIn = frame;
			r.resumeAt = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		internal static void StopCoroutines(MonoBehaviour b) => routines.RemoveAll(r => r.owner == b);

		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		// A message with a value goes to a method of one parameter, else of none; one without a value to a method of none.
		internal static MethodInfo Method(Type type, string name, bool hasValue)
		{
			if (methods.TryGetValue((type, name, hasValue), out MethodInfo found)) return found;
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				MethodInfo[] candidates = t.GetMethods(all).Where(m => m.Name == name).ToArray();
				found = (hasValue ? candidates.FirstOrDefault(m => m.GetParameters().Length == 1) : null)
					?? candidates.FirstOrDefault(m => m.GetParameters().Length == 0);
			}
			return methods[(type, name, hasValue)] = found;
		}

		internal static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}
	}
}
