// Stand-in for the Unity engine: the components that src/ uses, each doing the plain thing its name says. Not Unity.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = new Vector3(1, 1, 1);
	}

	// The ground is y = 0: a move stops there and the controller is grounded.
	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }
		public float height { get; set; } = 2;
		public Vector3 center { get; set; }

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded) p.y = 0;
			transform.position = p;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool useGravity { get; set; } = true;
		/// <summary>
		/// The velocity changes at once by force × 0.02, where Unity applies the force, divided by
		/// mass, at the next physics step.
		/// </summary>
		public void AddForce(Vector3 force) => velocity = velocity + force * 0.02f;

		internal void Step()
		{
			if (useGravity) velocity = velocity + Physics.gravity * Time.deltaTime;
			transform.position = transform.position + velocity * Time.deltaTime;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		string playing;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>
		/// The fade length is ignored: the new clip counts as playing at once, and only the last
		/// clip named does.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) => playing = animation;
		public bool IsPlaying(string name) => playing == name;
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState();
	}

	public class Animator : Behaviour
	{
		string playing;
		public void CrossFade(string stateName, float transitionDuration) => playing = stateName;
		public bool IsPlaying(string name) => playing == name;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}

	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text { get; set; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text { get; set; }
	}

	public class Image : Component
	{
		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}
}
