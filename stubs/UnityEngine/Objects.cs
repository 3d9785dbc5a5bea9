// Stand-in for the Unity engine: objects, components and messages, as ../shared/engine.md describes. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null, new Dictionary<object, object>());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj) => Destroy(obj, 0);
		public static void Destroy(Object obj, float t) => Engine.destroys.Add((obj, Time.time + t));

		public static void DontDestroyOnLoad(Object target)
		{
			Transform t = target is Component c ? c.transform : ((GameObject)target).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}

		internal virtual void DestroyNow() => destroyed = true;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf { get; private set; } = true; // HOST reads it
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// HOST (Unity's own API): adds a component, first adding what [RequireComponent] asks for.
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			if (!(c is RectTransform rect)) return Attach(c);
			// A RectTransform takes the place of the plain Transform, as in Unity.
			rect.parent = transform.parent;
			rect.localPosition = transform.localPosition;
			components[0] = c;
			c.gameObject = this;
			transform.parent = null;
			transform = rect;
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		internal IEnumerable<MonoBehaviour> Behaviours => components.OfType<MonoBehaviour>().ToList();

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			List<GameObject> tree = Tree().ToList();
			List<GameObject> was = tree.Where(g => g.activeInHierarchy).ToList();
			activeSelf = value;
			foreach (GameObject g in tree)
			{
				// Deactivation here only stops coroutines and sends no OnDisable, unlike Unity,
				// which calls OnDisable on each behaviour that goes inactive.
				if (was.Contains(g) && !g.activeInHierarchy)
					foreach (MonoBehaviour b in g.Behaviours) Engine.StopCoroutines(b);
				if (!was.Contains(g) && g.activeInHierarchy)
					foreach (MonoBehaviour b in g.Behaviours) if (b.enabled) b.CallEnable();
			}
		}

		public void SendMessage(string methodName) => Send(methodName, null, false, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => Send(methodName, value, true, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => Send(methodName, null, false, options);

		internal void Send(string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (MonoBehaviour b in Behaviours)
					received |= !b.destroyed && b.Invoke(methodName, hasValue, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		// Copies this object, its children and its components; references inside the copy point at the copy.
		internal GameObject Copy(Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, activeSelf = activeSelf };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Skip(1))
				map[c] = copy.Attach(c.Clone());
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Copy(copy.transform, map);
			if (parent == null)
				foreach (Component c in map.Values.OfType<Component>())
					foreach (FieldInfo f in Engine.Fields(c.GetType()))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out object mapped)) f.SetValue(c, mapped);
			return copy;
		}

		internal override void DestroyNow()
		{
			foreach (Transform child in transform.children.ToList()) child.gameObject.DestroyNow();
			foreach (Component c in components.ToList()) c.DestroyNow();
			transform.parent = null;
			destroyed = true;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);

		internal virtual Component Clone() => (Component)MemberwiseClone();

		internal override void DestroyNow()
		{
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				bool wasLive = isEnabled && gameObject.activeInHierarchy;
				isEnabled = value;
				// Setting enabled to false calls no OnDisable in this stub, unlike Unity, which
				// calls it when a live behaviour is disabled.
				if (!wasLive && value && gameObject.activeInHierarchy && this is MonoBehaviour b) b.CallEnable();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started, enableSent;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => Engine.Run(this, routine);

		internal void CallEnable()
		{
			enableSent = true;
			Invoke("OnEnable", false, null);
		}

		// Calls a message by name, whatever its access; one returning IEnumerator runs as a coroutine.
		internal bool Invoke(string methodName, bool hasValue, object value)
		{
			MethodInfo m = Engine.Method(GetType(), methodName, hasValue);
			if (m == null) return false;
			object result = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			if (result is IEnumerator routine) StartCoroutine(routine);
			return true;
		}

		internal override void DestroyNow()
		{
			base.DestroyNow();
			Engine.StopCoroutines(this);
		}

		internal override Component Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.started = copy.enableSent = false;
			return copy;
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Quaternion turn = Quaternion.identity;

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Vector3 position
		{
			// The world position is the parent's position plus the local one; parent rotation and
			// scale are left out, unlike Unity, which applies both.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		// Parents' rotation is left out, so the world and local rotation are one.
		public Quaternion rotation { get => turn; set => turn = value.Normalized(); }
		public Quaternion localRotation { get => rotation; set => rotation = value; }

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 right => rotation.Apply(Vector3.right);
		public void Translate(Vector3 translation) => localPosition = localPosition + rotation.Apply(translation);
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(Vector3 eulers) => rotation = Quaternion.Multiply(rotation, Quaternion.FromEuler(eulers));
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }
		public Vector2 sizeDelta { get; set; }
	}
}
