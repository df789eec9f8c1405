// Stand-in for the Unity engine: assets, sound, animators and the GUI elements, which write what a
// player would see or hear to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class AudioClip : Object
	{
		internal float[] data = new float[0];

		public int samples
		{
			get { return data.Length; }
		}

		/// <summary>
		/// This stub always reports one channel, unlike Unity, which reports the clip's own channel
		/// count.
		/// </summary>
		public int channels
		{
			get { return 1; }
		}

		public bool GetData(float[] target, int offsetSamples)
		{
			Array.Copy(data, offsetSamples, target, 0, Math.Min(target.Length, data.Length - offsetSamples));
			return true;
		}

		public bool SetData(float[] source, int offsetSamples)
		{
			Array.Copy(source, 0, data, offsetSamples, Math.Min(source.Length, data.Length - offsetSamples));
			return true;
		}

		public override string ToString()
		{
			string first = string.Join(", ", data.Take(4).Select(s => s.ToString(CultureInfo.InvariantCulture)));
			return data.Length == 0 ? name : name + " [" + first + " ...]";
		}
	}

	public class AudioSource : Component
	{
		private bool playing;

		public AudioClip clip;
		public float pitch = 1;

		/// <summary>
		/// This stub stays true after Play until Stop is called, unlike Unity, where it turns false
		/// once a non-looping clip ends.
		/// </summary>
		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = true;
			PlayOneShot(clip);
		}

		public void Stop()
		{
			playing = false;
			Engine.Print("sound " + gameObject.name + " stopped");
		}

		public void PlayOneShot(AudioClip one)
		{
			Engine.Print("sound " + gameObject.name + " plays " + one + " at pitch " + pitch.ToString("0.##", CultureInfo.InvariantCulture));
		}
	}

	public class Animator : Component
	{
		private Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public bool GetBool(string name)
		{
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}

		public void SetBool(string name, bool value)
		{
			if (GetBool(name) != value)
			{
				Engine.Print("animator " + gameObject.name + " " + name + " " + value.ToString().ToLower());
			}
			bools[name] = value;
		}
	}

	/// <summary>
	/// The text that GUIText and the uGUI Text share here.
	/// </summary>
	public class TextComponent : Component
	{
		private string shown = string.Empty;

		public string text
		{
			get { return shown; }
			set
			{
				shown = value;
				Engine.Print("text " + gameObject.name + ": " + value);
			}
		}
	}

	public class GUIText : TextComponent
	{
	}

	public class GUITexture : Component
	{
		private Texture2D shown;

		public Texture2D texture
		{
			get { return shown; }
			set
			{
				shown = value;
				Engine.Print("texture " + gameObject.name + ": " + value.name);
			}
		}
	}
}
