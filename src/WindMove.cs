/*
 * Swings every direct child toward a z tilt of Angle, flipping its sign after
 * TimeBetweenChangeAngle plus a random offset of up to half that time.
 */
using UnityEngine;

public class WindMove : MonoBehaviour {
	private float Timer;
	private float rnd;
	public float TimeBetweenChangeAngle;

	public float Angle=5;

	public float Speed =0.001f;

	// Use this for initialization
	void Start () {
		rnd = Random.Range(-TimeBetweenChangeAngle/2,TimeBetweenChangeAngle/2);
		Timer = Time.time;
	}
	
	// Update is called once per frame
	void Update () {

		// With TimeBetweenChangeAngle 4, each flip comes after 2 to 6 seconds.
		if(Time.time-Timer>TimeBetweenChangeAngle +rnd){
			rnd = Random.Range(-TimeBetweenChangeAngle/2,TimeBetweenChangeAngle/2);
			Angle =-Angle;
			Timer = Time.time;
		}


		foreach(Transform blade in GameplayTools.FindChildren(this.gameObject.transform))
		{
			blade.rotation = Quaternion.Slerp(blade.rotation, Quaternion.Euler(new Vector3(0,0,Angle)), Speed);
		}
	}
}
