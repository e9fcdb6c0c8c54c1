// Stand-in for Unity's engine: plays clips for their length (a looping clip until stopped); silent.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		readonly Dictionary<AudioClip, double> ends = new Dictionary<AudioClip, double>();

		/// <summary>Audio plays on while game time is stopped.</summary>
		public bool isPlaying { get { return Playing() != ""; } }

		/// <summary>The names of the clips playing now.</summary>
		internal string Playing()
		{
			List<string> names = new List<string>();
			foreach (KeyValuePair<AudioClip, double> end in ends)
				if (Time.unscaledNow < end.Value)
					names.Add(end.Key.name);
			return string.Join(", ", names);
		}

		public void Play()
		{
			if (clip != null)
				ends[clip] = loop ? double.MaxValue : Time.unscaledNow + clip.length;
		}

		public void PlayOneShot(AudioClip sound)
		{
			if (sound != null)
				ends[sound] = Time.unscaledNow + sound.length;
		}

		public void Stop()
		{
			ends.Clear();
		}
	}
}
