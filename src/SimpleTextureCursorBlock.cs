using UnityEngine;

	
/// <summary>
/// Tells the GUI the cursor is over a GUI element, with a time stamp the GUI can check for how
/// recent it is.
/// </summary>
public class SimpleTextureCursorBlock : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {	
	}
	
	// Update is called once per frame
	void Update ()
    {

	}
	
	void OnMouseOver()
	{
		if (GameObject.FindGameObjectWithTag("GUI") != null)
		{
			GameObject.FindGameObjectWithTag("GUI").GetComponent<UniqueSurvivor>().CursorOnGui = true;
			GameObject.FindGameObjectWithTag("GUI").GetComponent<UniqueSurvivor>().LastTimeCursorOnGUI = Time.time;
		}
	}
}
