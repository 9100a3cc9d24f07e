/*
 * Sends a ball that enters this zone out of a paired exit barrel along that barrel's facing, with
 * effects and animations, and can destroy its own barrel after a set number of uses. Start picks
 * the exit barrel once. OnTriggerEnter reads that barrel's TeleportZone for the force and its Out
 * child for the position.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeleportZone : MonoBehaviour {
	
	public int Id;
	public float Force;
	public bool Out;
	public GameObject TonneauOut;

	/// <summary>
	/// A negative value never reaches zero, so the zone has unlimited uses. With 3, the third ball
	/// entry brings it to 0 and destroys the barrel.
	/// </summary>
	public int Life=-1;
	public List<GameObject> Particles = new List<GameObject>();
	public List<AudioClip> Sounds = new List<AudioClip>();

	// Use this for initialization
	void Start () {
		// The exit is the first other Tonneau whose direct TeleportZone child has the same Id and
		// Out set. Every Tonneau needs such a child, or [0] throws.
		foreach(GameObject tonneau in GameObject.FindGameObjectsWithTag("Tonneau"))
		{
			if(tonneau==transform.parent.gameObject)continue;
			if(GameplayTools.FindChildrenByName(tonneau.transform, "TeleportZone")[0].GetComponent<TeleportZone>().Id==Id && GameplayTools.FindChildrenByName(tonneau.transform, "TeleportZone")[0].GetComponent<TeleportZone>().Out)
			{
				TonneauOut = tonneau;
				break;
			}
		}
		// With no match, the barrel is its own exit.
		if(TonneauOut==null)
		{
			TonneauOut=transform.parent.gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag!="Ball")return;


		TeleportZone tz = GameplayTools.FindChildrenByName(TonneauOut.transform, "TeleportZone")[0].GetComponent<TeleportZone>();

		if(Life>0)Life--;

		AudioManager m = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
		float pitch = Random.Range(0.8f,1.2f);

		GameObject[] dings = GameObject.FindGameObjectsWithTag("Ding");
		// New particles and sounds are skipped while 30 or more Ding-tagged objects exist, which
		// caps effects when many balls pass quickly.
		if(dings.Length<30)
		{
			GameObject particle = (GameObject)Instantiate(Particles[0], TonneauOut.transform.position + TonneauOut.transform.forward * 1,Quaternion.Euler(new Vector3(90,0,0)));
			particle.tag="Ding";
			m.Play(Sounds[0],GameObject.FindGameObjectWithTag ("MainCamera").transform,0.25f,pitch,"Ding");
		}

		other.rigidbody.velocity = tz.transform.parent.forward * tz.Force;
		other.transform.LookAt(other.transform.position + tz.transform.parent.forward * tz.Force);
		other.transform.position = GameplayTools.FindChildrenByName(TonneauOut.transform, "Out")[0].transform.position;

		GameplayTools.FindChildrenWithTag(TonneauOut.transform, "Model")[0].GetComponent<Animation>().Stop();
		GameplayTools.FindChildrenWithTag(TonneauOut.transform, "Model")[0].GetComponent<Animation>().Play();

		if(TonneauOut!=transform.parent.gameObject)
		{
			GameplayTools.FindChildrenWithTag(transform.parent, "Model")[0].GetComponent<Animation>().Stop();
			GameplayTools.FindChildrenWithTag(transform.parent, "Model")[0].GetComponent<Animation>().Play("Eat");
		}
		else
		{
			GameplayTools.FindChildrenWithTag(transform.parent, "Model")[0].GetComponent<Animation>().Stop();
			GameplayTools.FindChildrenWithTag(transform.parent, "Model")[0].GetComponent<Animation>().Play();
		}


		if(Life==0)
		{
			// Destroy is deferred to the end of the frame, so the transform and collider are still
			// usable by the debris loop below.
			Destroy(transform.parent.gameObject);
			m.Play(Sounds[0],GameObject.FindGameObjectWithTag ("MainCamera").transform,0.5f,0.5f);
			Instantiate (Particles[1], transform.position, Quaternion.Euler(new Vector3(90,0,0)));

			int nb = 6;
			for(int i=0;i<nb;i++)
			{
				float x = GetComponent<BoxCollider>().size.x;
				if(x>4)x=4;
				float y = GetComponent<BoxCollider>().size.y;
				float z = GetComponent<BoxCollider>().size.z;

				float div = 1f;
				float px= Random.Range(-x/div,x/div);
				float py= Random.Range(-y/div,y/div);
				float pz= Random.Range(-z/div,z/div);

				Vector3 pos = new Vector3(px,pz,py);
				// The int overload excludes the maximum, so this loads Debris5, Debris6 or
				// Debris7.
				int r = Random.Range(5,8);
				GameObject part = (GameObject)Instantiate(Resources.Load("Debris"+r), transform.position +transform.up*transform.localScale.y +pos,Quaternion.Euler(pos));

				part.rigidbody.angularVelocity = pos*20f;
				part.rigidbody.velocity = pos*10f;
				part.transform.localScale = new Vector3(x*2 ,y*2 ,z*2);
				// Mass is the cube of the scale: a collider x of 1.5 gives scale 3 and mass 27.
				part.rigidbody.mass = Mathf.Pow(part.transform.localScale.x,3);
				part.layer = 12;
			}

		}


	}
}
