using UnityEngine;

/// <summary>
/// Glides a menu toward Target while Go is set, faster the farther it is; the menu whose Target is
/// zero is the Active one.
/// </summary>
public class GUIGoToPointByVelocity : MonoBehaviour
{
	public bool Active;
	public bool Go = true;
	public Vector3 Target;
	public float Speed = 8;

	void Update()
	{
		if(Go)
		{
			Vector3 distance = Target - transform.position;
			if(distance.magnitude < 0.001f)//Arrive au point
			{
				transform.position = Target;
			}
			else
			{
				transform.position = transform.position + distance * Mathf.Min(1, Speed * Time.deltaTime);
			}
		}
	}
}
