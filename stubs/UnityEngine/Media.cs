// Stand-in for the Unity engine: textures, fonts, sounds, animations and GUI elements; nothing is heard or drawn.
namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Font : Object { }

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool mute;
		public bool loop;
		float startTime = -1;

		public void Play()
		{
			startTime = Time.time;
		}

		public bool isPlaying { get { return startTime >= 0 && (loop || Time.time - startTime < clip.length); } }
	}

	public class Animation : Behaviour
	{
		// The name of the animation playing, null when stopped.
		public string playing { get; private set; }

		public void Play()
		{
			Play("Default");
		}

		public void Play(string animation)
		{
			playing = animation;
		}

		public void Stop()
		{
			playing = null;
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Font font;
		public Material material = new Material();
	}
}
