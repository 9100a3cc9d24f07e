using UnityEngine;

/// <summary>
/// Plays a sound and spawns a particle when a hit is harder than MinMagnitude.
/// </summary>
public class CollisionFX : MonoBehaviour 
{
	public GameObject particle;//Particule sur le choc
	public AudioClip sound;
		
	public float MinMagnitude;
	
	public float MinVolume;
	
	public float MaxFX;

	public float VolumeDiminutionRatio;
	
	void Start()
	{
	
	}

	void Update()
	{
	
	}
	
	void OnCollisionEnter(Collision other)
	{
		if(other.relativeVelocity.magnitude > MinMagnitude)//Si la collision est assez forte
		{
  			float pitch = Random.Range(0.8f, 1.2f);//Choix d'un pitch
   			AudioManager am = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
   			// Volume grows with impact speed; despite its name, MinVolume works as the upper cap.
   			float volume = (other.relativeVelocity.magnitude/VolumeDiminutionRatio);//Volume en fonction du l'intensité du choc
   			if(volume > MinVolume)
   			{
   				volume = MinVolume;
   			}

			GameObject[] fxAudio = GameObject.FindGameObjectsWithTag("AudioSource");
			// Counts existing AudioSource-tagged objects and skips both sound and particle once
			// MaxFX are alive.
			if (fxAudio.Length < MaxFX) 
			{
				am.Play(sound, GameObject.FindGameObjectWithTag("MainCamera").transform, volume, pitch);//Son
				Instantiate(particle,other.contacts[0].point,Quaternion.Euler(new Vector3(90,0,0)));//Particule
			}
		}
	}
}
