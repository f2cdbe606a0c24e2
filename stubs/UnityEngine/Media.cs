// Stands in for the Unity engine's sound, animation and sprites: no sound is played and nothing is
// drawn; each keeps what it is given for the engine's part to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		List<AudioClip> played = new List<AudioClip>();

		public bool isPlaying => false;

		/// <summary>
		/// The clips given to PlayOneShot, oldest first.
		/// </summary>
		public IReadOnlyList<AudioClip> playedClips => played;

		public void PlayOneShot(AudioClip clip, float volumeScale = 1) => played.Add(clip);

		internal override Component CopyTo(GameObject owner)
		{
			AudioSource copy = (AudioSource)base.CopyTo(owner);
			copy.played = new List<AudioClip>();
			return copy;
		}
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out object value) && (bool)value;
		public int GetInteger(string name) => parameters.TryGetValue(name, out object value) ? (int)value : 0;

		internal override Component CopyTo(GameObject owner)
		{
			Animator copy = (Animator)base.CopyTo(owner);
			copy.parameters = new Dictionary<string, object>(parameters);
			return copy;
		}
	}

	public class Sprite : Object
	{
		public Bounds bounds = new Bounds(Vector3.zero, Vector3.one);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}
}
