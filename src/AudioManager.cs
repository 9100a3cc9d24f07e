using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the game's sounds and its music; its object lasts across level loads, and a copy that
/// comes with a newly loaded scene removes itself.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public bool mute;
	public bool Musicmute;
	public AudioClip Music;
	public List<AudioClip> Sounds = new List<AudioClip>();//0 bouton, 1 ding, 2 fin du decompte
	AudioSource MusicSource;

	void Awake()
	{
		foreach(GameObject manager in GameObject.FindGameObjectsWithTag("Manager"))
		{
			if(manager != gameObject && manager.GetComponent<AudioManager>() != null)//Un manager existe deja
			{
				Destroy(gameObject);
				return;
			}
		}
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		if(Music != null)
		{
			GameObject go = new GameObject("Audio: music");
			go.transform.parent = transform;
			MusicSource = go.AddComponent<AudioSource>();
			MusicSource.clip = Music;
			MusicSource.loop = true;
			MusicSource.Play();
		}
	}

	void Update()
	{
		if(MusicSource != null)
		{
			MusicSource.mute = Musicmute;
		}
	}

	public void Play(AudioClip clip, Transform emitter, float volume, float pitch)
	{
		Play(clip, emitter.position, volume, pitch, "AudioSource");
	}

	public void Play(AudioClip clip, Vector3 point, float volume, float pitch)
	{
		Play(clip, point, volume, pitch, "AudioSource");
	}

	public void Play(AudioClip clip, Transform emitter, float volume, float pitch, string tag)
	{
		Play(clip, emitter.position, volume, pitch, tag);
	}

	/// <summary>
	/// Plays the clip from an object of its own at that point, removed once the clip has played.
	/// </summary>
	public void Play(AudioClip clip, Vector3 point, float volume, float pitch, string tag)
	{
		GameObject go = new GameObject("Audio: " + clip.name);
		go.tag = tag;
		go.transform.position = point;
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = volume;
		source.pitch = pitch;
		source.mute = mute;//Silencieux si les sons sont desactives
		source.Play();
		Destroy(go, clip.length);
	}
}
