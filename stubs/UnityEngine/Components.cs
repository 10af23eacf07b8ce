// Stands in for the Unity engine's built-in components: nothing is drawn, simulated or played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		// Not engine API: the scene sets the size that the sprite would have.
		public Vector3 size;

		public Bounds bounds => new Bounds(transform.position, size);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Animator : Component
	{
		Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public void SetTrigger(string name)
		{
			parameters[name] = true;
		}

		public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log("Sound: " + clip.name);
		}
	}
}
