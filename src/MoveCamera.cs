using UnityEngine;

/// <summary>
/// Drags the camera's rigidbody with one finger or the mouse, keeps momentum after release and
/// brakes it near the Min/Max bounds.
/// </summary>
public class MoveCamera : MonoBehaviour {
	
	
	////////////
	//VARIABLES
	////////////
	public bool X;
	public bool Y;
	public Vector3 move = new Vector3();
	public float MaxX = 0;
	public float MinX = 0;
	public float MaxY = 0;
	public float MinY = 0;
	public bool dragok = false;
	public bool firstdragok = false;
	private float DragAcceleration = 20;
	private float MaxSpeed = 20;
	public float MinDrag = 0.02f;
	
	//for 1 finger mouvement
	private Vector3 dragOrigin;
	
	
	////////////
	//FUNCTIONS
	////////////
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	 
    void Update() {

		// With no object tagged "Hand" nothing runs, and the drag state and velocity keep whatever
		// they last had.
		if (GameObject.FindGameObjectWithTag("Hand") == null) 
		{
			return;
		}

		// Letting go clears both flags and move, so the next press has to pass the MinDrag
		// threshold again.
		if (Input.GetMouseButton(0) == false && firstdragok == true)
		{
			//end drag
			dragok = false;
			firstdragok = false;
			//clean vector to momentum
			move = Vector3.zero;
		}
		
		////you touch the screen
		if (Input.GetMouseButtonDown(0) && GameObject.FindGameObjectWithTag("Hand").GetComponent<Hand>().PointedObject == null)
		{
			//start drag for mouse script
			dragOrigin = Input.mousePosition;
			firstdragok = true;
		}

		////momentum
		if (dragok == false)
		{
			// Dividing by (1 + dt*10) each frame brakes the glide, so at 60 fps it loses about 14%
			// per frame; below 0.1 it snaps to zero.
			if (rigidbody.velocity.magnitude > 0.1f)
			{
				//destroy momentum
				rigidbody.velocity = rigidbody.velocity / (1 + Time.deltaTime * 10);
			}
			else
			{
				//if you are not dragging and the momentum is slow, you have no velocity
				rigidbody.velocity = Vector3.zero;
			}
		}
		
		
		////touch the screen (dragok = drag ok), mouve the camera
		if (firstdragok && Input.GetMouseButton(0)) 	
		{

            //doesnt drag if the player dont move his finger enough
			Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);

			// The threshold is in viewport units, so 0.02 means 2% of the screen no matter the
			// resolution.
			if (pos.magnitude > MinDrag)
			{
				dragok = true;
				
			}
		}


			//framerate independant, calcul shift and incrementation
			if (dragok && Input.GetMouseButton(0)) 	
			{
				///get one finger informations
				Vector3 dragPos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);

				// Normalizing keeps only the direction, so finger speed doesn't scale the push;
				// each frame adds DragAcceleration*dt, at most MaxSpeed.
				dragPos.Normalize();
				dragPos *= Time.deltaTime;

				//create move vector relating to the finger position, change only one axis
				move = new Vector3(-dragPos.x * DragAcceleration, -dragPos.y * DragAcceleration, 0);
				
				//canceling infos
				if (!Y)
					move = new Vector3(move.x, 0, 0);
				// X and Y pick the allowed axes; with both false move is zero and dragging only
				// brakes the camera.
				if (!X)
					move = new Vector3(0, move.y, 0);
				
	
					////manage switch direction
					//y 
					if ((rigidbody.velocity.y > 0 && move.y < 0) || (rigidbody.velocity.y < 0 && move.y > 0))
						rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, 0);
					//x
					if ((rigidbody.velocity.x > 0 && move.x < 0) || (rigidbody.velocity.x < 0 && move.x > 0))
						rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, 0);
					
				//mouve bord axe Y
				if (transform.position.y > MaxY && rigidbody.velocity.y > 0 || transform.position.y < MinY && rigidbody.velocity.y < 0)
				{
					// Past a bound and still heading outward, this brakes like the glide does
					// instead of stopping dead, so the edge feels soft.
					if (Mathf.Abs(rigidbody.velocity.y) > 0.1f)
						rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y / (1 + Time.deltaTime * 10), 0);
					else 
						rigidbody.velocity = new Vector3(rigidbody.velocity.x, 0, 0);
				}
				else if (Mathf.Abs((rigidbody.velocity + move).y) <= MaxSpeed)
					rigidbody.velocity = rigidbody.velocity + new Vector3(0, move.y, 0);
						
						
				//move bord axe X
				if (transform.position.x > MaxX && rigidbody.velocity.x > 0 || transform.position.x < MinX && rigidbody.velocity.x < 0)
				{
					if (Mathf.Abs(rigidbody.velocity.x) > 0.1f)
						rigidbody.velocity = new Vector3(rigidbody.velocity.x / (1 + Time.deltaTime * 10), rigidbody.velocity.y, 0);
					else 
						rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, 0);
				}
				else if (Mathf.Abs((rigidbody.velocity + move).x) <= MaxSpeed)
					rigidbody.velocity = rigidbody.velocity + new Vector3(move.x, 0, 0);

				// Resetting the origin makes the next frame's direction come from the latest
				// finger movement, not from where the drag began.
				dragOrigin = Input.mousePosition;
			}
    }
}
