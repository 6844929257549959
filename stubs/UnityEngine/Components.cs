// Stand-in for the Unity components and yield instructions the game's scripts use. Sound is a printed line.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying;

		public void Play() { isPlaying = true; Say(this, "Play", clip); }
		public void Stop() { isPlaying = false; Say(this, "Stop", clip); }
		public void PlayOneShot(AudioClip oneShot) { Say(this, "PlayOneShot", oneShot); }

		internal static void Say(Component source, string what, AudioClip played)
		{
			Debug.Log(source.name + ": " + what + " " + (played == null ? "no clip" : played.name));
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		/// <summary>
		/// Unlike Unity, the force is added to velocity as is, ignoring mass and the time step.
		/// </summary>
		public void AddForce(Vector2 force) { velocity += force; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D { }

	public class CircleCollider2D : Collider2D { }

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForFixedUpdate { }
}
