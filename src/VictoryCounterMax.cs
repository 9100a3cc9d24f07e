/*
 * Counts the displayed number up to SceneParam.AcornChecked one step per tick, shortening the tick
 * each time and playing a rising ding. Once the count is reached, it plays a final sound once and
 * stops.
 */
using UnityEngine;

public class VictoryCounterMax : MonoBehaviour {
	public float Speed;
	public float MinSpeed=0.03f;
	public float SpeedDiminution=1.1f;

	private float timer;
	private bool Stop;

	public int CurrentNb;
	

	// Use this for initialization
	void Start () {
		timer = Time.time;
		GameObject code = GameObject.FindGameObjectWithTag("Code");
		// Scales the first interval by acorn count: Speed 2 with NbAcorn 9 gives 2/10+0.3 = 0.5
		// seconds.
		Speed = Speed/(code.GetComponent<SceneParam>().NbAcorn+1f) + 0.3f;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Time.time-timer>Speed && Stop==false)
		{
			timer=Time.time;
			// Each tick divides the interval, from 0.5 to about 0.45 with the default 1.1, but
			// never below MinSpeed.
			if(Speed>MinSpeed)
			{
				Speed/=SpeedDiminution;
				if(Speed<MinSpeed)Speed=MinSpeed;
			}


			GameObject code = GameObject.FindGameObjectWithTag("Code");
			if(CurrentNb<code.GetComponent<SceneParam>().AcornChecked)
			{
				CurrentNb++;
				GetComponent<GUIText>().text=""+CurrentNb;
				// Pitch climbs from 0.5; with NbAcorn 9, the fifth count gives 1.0.
				float pitch = 0.5f + ((float)CurrentNb/((float)code.GetComponent<SceneParam>().NbAcorn+1));

				GameObject[] dings = GameObject.FindGameObjectsWithTag("Ding");
				if(dings.Length>10)Destroy(dings[dings.Length-1]);

				GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>().Play(GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>().Sounds[1],
				                                                                              GameObject.FindGameObjectWithTag("MainCamera").transform.position,0.05f,pitch,"Ding");

			}
			else
			{
				Stop=true;
				AudioManager _audioManager = GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>();
				_audioManager.Play(_audioManager.Sounds[2],GameObject.FindGameObjectWithTag ("MainCamera").transform,0.5f,1);


			}

		}
	}


}
