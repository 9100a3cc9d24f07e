using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the launcher under the pointer while the button is held, and the barrels' rotations
/// between two loads of a level.
/// </summary>
public class Hand : MonoBehaviour
{
	public GameObject PointedObject;
	public List<Quaternion> BarrelRotations = new List<Quaternion>();

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			// Only the launchers, on layer 8 as for Rotable, can be pointed.
			if(Physics.Raycast(ray, out hit, float.MaxValue, 1 << 8))
			{
				PointedObject = hit.collider.gameObject;
			}
		}
		else if(!Input.GetMouseButton(0))//Bouton relache
		{
			ResetPointing();
		}
	}

	public void ResetPointing()
	{
		PointedObject = null;
	}
}
