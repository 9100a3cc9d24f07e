/*
 * Calls the page's kongregate.stats.submit with End and 1 when the scene starts.
 */
using UnityEngine;

public class End : MonoBehaviour 
{
	void Start()
	{
		Application.ExternalCall("kongregate.stats.submit","End",1);
	}

	void Update()
	{
	
	}
}
