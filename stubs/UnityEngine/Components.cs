// Stand-in for the Unity engine's physics, sound, animation and UI components that the game's
// scripts call. Nothing is simulated, drawn or heard: each keeps what it was given, so a run can read it.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Mass 1, no gravity and no collisions; Host moves it at each fixed step.</summary>
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		internal Vector3 velocity, force;

		public void AddForce (Vector3 f)
		{
			force += f;
		}

		internal void Step (float dt)
		{
			if (isKinematic)
				return;
			velocity += force * dt;
			force = new Vector3 ();
			transform.position += velocity * dt;
		}
	}

	/// <summary>Triggers are not simulated: the host sends OnTriggerEnter and OnTriggerExit with SendMessage.</summary>
	public class Collider : Component
	{
	}

	public class Collision
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public readonly List<AudioClip> played = new List<AudioClip> ();

		public void Play ()
		{
			played.Add (clip);
		}
	}

	public class Animator : Component
	{
		public readonly Dictionary<string, float> parameters = new Dictionary<string, float> ();
		public readonly List<string> triggers = new List<string> ();

		public void SetInteger (string name, int value) => parameters[name] = value;
		public void SetFloat (string name, float value) => parameters[name] = value;
		public void SetTrigger (string name) => triggers.Add (name);
	}

	public class Animation : Component
	{
		public string playing;

		public void CrossFade (string animation)
		{
			playing = animation;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Color color = Color.white;
		public float fillAmount = 1f;
	}
}
