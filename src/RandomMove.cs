/*
 * Makes its object drift randomly within bounds: Start spawns and parents a copy of the particle
 * prefab, and each physics step checks two timers, one zeroing velocity every TimeVelocityReset
 * seconds, the other adding a random nudge every TimeVelocityUpdate seconds.
 */
using UnityEngine;

public class RandomMove : MonoBehaviour {
	public GameObject particle;
	
	public float XMax;
	public float XMin;
	public float YMax;
	public float YMin;
	public float ZMax;
	public float ZMin;
	float Timer;
	float TimerUpdate;
	public float TimeVelocityReset = 5.0f;
	public float TimeVelocityUpdate = 0.3f;
	public float speed = 0;
	
	// Use this for initialization
	void Start () {
		TimerUpdate = Time.time;
		Timer = Time.time;
		
		particle = Instantiate(particle, transform.position, Quaternion.Euler(Vector3.zero)) as GameObject;
		particle.transform.parent = transform;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (Time.time - Timer > TimeVelocityReset)
		{
			Timer = Time.time;
			rigidbody.velocity = Vector3.zero;
		}
		
		if (Time.time - TimerUpdate > TimeVelocityUpdate)
		{
			TimerUpdate = Time.time;
			
			float x = Random.Range(-1.0f,1.0f);
			float y = Random.Range(-1.0f,1.0f);
			float z = Random.Range(-1.0f,1.0f);
			// A component pointing further outside its bound is flipped, so the nudge heads back
			// inside.
			if (transform.position.x > XMax && x > 0 || transform.position.x < XMin && x < 0)
			{
				x = -x;
			}
			if (transform.position.y > YMax && y > 0 || transform.position.y < YMin && y < 0)
			{
				y = -y;
			}
			if (transform.position.z > ZMax && z > 0 || transform.position.z < ZMin && z < 0)
			{
				z = -z;
			}
				
			// For example, x = 0.5, interval 0.3 and speed 10 add 1.5 to the x velocity.
			rigidbody.velocity += new Vector3(x * TimeVelocityUpdate * speed,y * TimeVelocityUpdate * speed, z * TimeVelocityUpdate * speed);
			
		}
	}
}
