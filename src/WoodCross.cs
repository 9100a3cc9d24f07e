using UnityEngine;

public class WoodCross : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Way sets direction (1 or -1); speed is in degrees per second.
		transform.Rotate(new Vector3(0f,0f,Way*speed*Time.deltaTime));
	

	}
	public float speed;
	public float Way=1;
}
