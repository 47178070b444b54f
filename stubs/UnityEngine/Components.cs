// Stand-in for Unity's built-in components and assets. Nothing is drawn, played, animated or
// simulated: each keeps what the scripts set and play so the host can show it, and a sound that
// starts is printed.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Placeholder art and audio: a blank object named after its field.</summary>
	public class Sprite : Object { }
	public class Material : Object { }
	public class AudioClip : Object { }
	public class Texture2D : Object { }
	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		/// <summary>The state last played.</summary>
		public string state { get; private set; }

		public void Play(string stateName) { state = stateName; }
		public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public int emitted { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Emit(int count) { emitted += count; }
	}

	public class LineRenderer : Component
	{
		[SerializeField] Vector3[] m_Positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
		public Vector3 GetPosition(int index) { return m_Positions[index]; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		/// <summary>Prints what starts playing, as a device would make it heard.</summary>
		public void Play()
		{
			isPlaying = true;
			Engine.log("sound " + clip);
		}
		public void Stop() { isPlaying = false; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>The first active camera of the scene.</summary>
		public static Camera main
		{
			get
			{
				List<Camera> cameras = Engine.Active<Camera>();
				return cameras.Count > 0 ? cameras[0] : null;
			}
		}
	}

	/// <summary>Physics is not simulated: a body keeps its gravity scale and the force it was given.
	/// A body with gravity is in flight.</summary>
	public class Rigidbody2D : Component
	{
		public float gravityScale = 1f;
		public Vector2 force { get; private set; }

		public void AddForce(Vector2 f) { force = force + f; }
	}

	/// <summary>A circle of radius around its object's position.</summary>
	public class Collider2D : Behaviour
	{
		public float radius = 0.5f;
		public bool isTrigger;
		internal readonly HashSet<Collider2D> touching = new HashSet<Collider2D>();
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
	}

	/// <summary>As Unity means it: collider and gameObject are what was hit, otherCollider is the
	/// receiver's own.</summary>
	public class Collision2D
	{
		public GameObject gameObject;
		public Collider2D collider;
		public Collider2D otherCollider;
		public ContactPoint2D[] contacts;
	}
}
