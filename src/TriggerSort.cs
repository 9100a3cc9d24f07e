using UnityEngine;

public class TriggerSort : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Records when the first ball entered an empty sorter, then tracks every ball inside.
	/// </summary>
	void OnTriggerEnter(Collider other)//if it's a ball
	{
		if(other.gameObject.tag=="Ball" ){
			// The timer resets only on the first ball, not on later arrivals.
			if(transform.parent.GetComponent<AcornSorter>().Balls.Count==0)transform.parent.GetComponent<AcornSorter>().Timer=Time.time;
			transform.parent.GetComponent<AcornSorter>().Balls.Add(other.gameObject);

		}

	}
	
	void OnTriggerExit(Collider other)//if it's a ball
	{
		// Only removes what was added, so non-ball exits are ignored.
		if(transform.parent.GetComponent<AcornSorter>().Balls.Contains(other.gameObject)){
			transform.parent.GetComponent<AcornSorter>().Balls.Remove(other.gameObject);

		}
	}
}
