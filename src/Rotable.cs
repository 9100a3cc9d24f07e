/*
 * Turns its object in the screen plane to face the pointer, while the mouse drags it or while a
 * touch that began on it moves. Both paths get the target rotation from LookAt, restore the old
 * rotation, then Slerp partway toward the target so the turn eases over several frames.
 */
using UnityEngine;

public class Rotable : MonoBehaviour {
	
	Vector3 screenPoint;
	Vector3 offset;
	public bool X;
	public bool Y;
	public bool Touched;
	public float MoveSpeed = 0;

	public float XMargin = 0;
	public float YMargin = 0;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnMouseDown(){
	}
	
	void OnMouseDrag(){
		// Drags within XMargin or YMargin pixels of a screen edge are ignored.
		if (Input.mousePosition.x <= Screen.width - XMargin && Input.mousePosition.y <= Screen.height - YMargin && Input.mousePosition.x >= 0 + XMargin && Input.mousePosition.y >= 0 + YMargin)
		{
			Vector3 newpos = Input.mousePosition - Camera.main.WorldToScreenPoint(transform.position);
			newpos.Normalize();
			// Zeroing z keeps the aim in the object's XY plane, and LookAt only uses the
			// direction.
			newpos.Set(newpos.x,newpos.y,0);
			
			Quaternion t = transform.rotation;
			transform.LookAt(transform.position + newpos,new Vector3(0,0,-1));
			newpos = transform.rotation.eulerAngles;
			transform.rotation = t;
			// The factor 7 × deltaTime, about 0.12 at 60 fps, is the fraction of the remaining
			// angle covered each frame.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(newpos), 7 * Time.deltaTime) ;
		}
		
	}
	
	void Update()
    {
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
				RaycastHit  hit = new RaycastHit();
				// Only colliders on layer 8 (mask 1 << 8) are hit, and the hit must be this very
				// object.
				if (Physics.Raycast (ray, out hit, float.MaxValue, 1 << 8) && hit.collider.gameObject == gameObject)
				{
					Touched = true;
				}
			}
		}
		if (Touched && Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				Quaternion tm = transform.rotation;
				Vector3 newpos = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0) - Camera.main.WorldToScreenPoint(transform.position);
				newpos.Normalize();
				newpos.Set(newpos.x,newpos.y,0);
				
				transform.LookAt(transform.position + newpos,new Vector3(0,0,-1));
				newpos = transform.rotation.eulerAngles;
				transform.rotation = tm;
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(newpos), 7 * Time.deltaTime) ;
			}
		}
		if (Input.touchCount == 0 && Touched)
		{
			Touched = false;
		}
	}
}
