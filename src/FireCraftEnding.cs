using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Waits time seconds after Start, then spawns one firework with a random pitched sound and
/// destroys itself.
/// </summary>
public class FireCraftEnding : MonoBehaviour 
{
	public List<GameObject> Particles = new List<GameObject>();//Liste des particules

	public List<AudioClip> Sounds = new List<AudioClip>();//Liste des sons
	
	public float time;//temps d'attente
	float Timer;
	
	void Start()
	{
   		Timer = Time.time;
	}

	void Update()
	{
		// Only the first particle and the first sound in the lists are used.
		if(Time.time - Timer >= time)//Si on attendu depuis longtemps
		{
			Instantiate(Particles[0],transform.position,Quaternion.Euler(new Vector3(90,0,0)));//Particule
			AudioManager am = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
			float pitch = Random.Range(0.8f, 1.2f);
			am.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 1.0f, pitch);//Bruitage
			Destroy(gameObject);//Suppression de l'effet
		}
	}
}
