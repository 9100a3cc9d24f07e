/*
 * Fires a fixed number of acorns from its parent object, then removes that parent. Start adds Nb
 * to the scene's acorn counters. Each physics step fires one acorn along the parent's forward
 * axis, with a puff and a sound, once SpawnSpeed seconds have passed. After Nb shots it destroys
 * the parent and, unless NotExplose is set, bursts into debris.
 */
using UnityEngine;
using System.Collections.Generic;
public class SpawnZone : MonoBehaviour {
	float Timer;
	public int Nb;
	float CurrentNb;
	public float SpawnSpeed;
	public bool NotExplose;
	public float SpawnSpeedOffset;
	public float Force;
	public GameObject Acorn;
	public float volume = 0.25f;
	public float SizeRatio = 1;
	public List<GameObject> Particles = new List<GameObject>();
	public List<AudioClip> Sounds = new List<AudioClip>();
	
	// Use this for initialization
	void Start ()
    {
		if (GameObject.FindGameObjectWithTag("Code") != null)
		{
			GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().AcornPotentiallyCheckable += Nb;
			GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().NbAcorn += Nb;
		}
		
		// The offset delays only the first shot, which comes SpawnSpeedOffset + SpawnSpeed seconds
		// after Start.
		Timer = Time.time + SpawnSpeedOffset;
	}
	
	// Update is called once per frame
	void FixedUpdate ()
    {
		AudioManager Am = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
		if (Time.time - Timer > SpawnSpeed)
		{
			// With no Code object, spawning ignores game state, and the check below still stops it
			// at Nb.
			if ((GameObject.FindGameObjectWithTag("Code") != null 
			&& !GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().Defeat 
			&& !GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().Victory 
			&& CurrentNb < Nb) || GameObject.FindGameObjectWithTag("Code") == null)
			{
				CurrentNb++;
				Timer = Time.time;
				
				//instantiate
				GameObject NewAcorn = Instantiate(Acorn, transform.parent.position + transform.parent.forward * 1, Quaternion.Euler(Vector3.zero)) as GameObject;
				Instantiate(Particles[0], transform.parent.position + transform.parent.forward * 1, Quaternion.Euler(new Vector3(90,0,0)));

				float AjoutPitch = Random.Range(0.8f,1.2f);
				Am.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, volume, AjoutPitch);
				NewAcorn.transform.localScale *= SizeRatio;
				NewAcorn.transform.LookAt(NewAcorn.transform.position + transform.parent.right * Force);
				NewAcorn.rigidbody.velocity = transform.parent.forward * Force;
				// Restarts the animation of the first Model-tagged child so each shot replays it.
				GameplayTools.FindChildrenWithTag(transform.parent, "Model")[0].GetComponent<Animation>().Stop();
				GameplayTools.FindChildrenWithTag(transform.parent, "Model")[0].GetComponent<Animation>().Play();
			}
		}
		// With Nb of 0 this is true on the first step, so the parent is removed at once.
		if (CurrentNb >= Nb)
		{
			// Destroy is deferred to the end of the frame, so the explosion below still runs, and
			// disabling stops further steps.
			Destroy(transform.parent.gameObject);
			enabled = false;
			if (!NotExplose)
			{
				Am.Play(Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 0.5f, 0.5f);
				Instantiate(Particles[1], transform.position, Quaternion.Euler(new Vector3(90,0,0)));
				
				for (int i = 0; i < 6; i++)
				{
					float SpawnOffsetX = transform.GetComponent<BoxCollider>().size.x;
					if (SpawnOffsetX > 4)
						SpawnOffsetX = 4;
						
					float SpawnOffsetY = transform.GetComponent<BoxCollider>().size.y;
					float SpawnOffsetZ = transform.GetComponent<BoxCollider>().size.z;
					float divider = 1;
					float RandomForceX = Random.Range(-SpawnOffsetX/divider,SpawnOffsetX/divider);
					float RandomForceY = Random.Range(-SpawnOffsetY/divider,SpawnOffsetY/divider);
					float RandomForceZ = Random.Range(-SpawnOffsetZ/divider,SpawnOffsetZ/divider);
					
					// The Y and Z random values trade places here.
					Vector3 Direction = new Vector3(RandomForceX, RandomForceZ, RandomForceY);
					// The int overload excludes the upper bound, so Pa is 1 to 4.
					int Pa = Random.Range(1,5);
					GameObject Debris = Instantiate(Resources.Load("Debris" + Pa.ToString()), transform.position + transform.up * transform.localScale.y + Direction , Quaternion.Euler(Direction)) as GameObject;
					Debris.rigidbody.angularVelocity = Direction * 20;
					Debris.rigidbody.velocity = Direction * 10;
					Debris.transform.localScale = new Vector3(SpawnOffsetX * 2, SpawnOffsetY * 2, SpawnOffsetZ * 2);
					// Mass grows with the cube of scale: a collider 1.5 wide gives scale 3 and
					// mass 27, and the cap of 4 on x limits mass to 512.
					Debris.rigidbody.mass = Mathf.Pow(Debris.transform.localScale.x,3);
					
					Debris.layer = 12;
				}
			}
		}
	}


	


}
