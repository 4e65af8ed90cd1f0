// Stand-in for the Unity engine (not the engine itself): sounds and cameras. Nothing is heard or
// drawn; a sound plays for its clip's length and the host is told when one starts.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		float playingUntil = -1;
		public float volume = 1;

		public bool isPlaying { get { return playingUntil > Time.time; } }

		public void PlayOneShot(AudioClip clip)
		{
			playingUntil = Math.Max(playingUntil, Time.time + clip.length);
			Host.PlayedSound(this, clip);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;
		public float fieldOfView = 60;

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject go = Host.FindActive(o => o.tag == "MainCamera" && o.GetComponent<Camera>() != null && o.GetComponent<Camera>().enabled);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}
}
