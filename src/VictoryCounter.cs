using UnityEngine;

public class VictoryCounter : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		GameObject code = GameObject.FindGameObjectWithTag("Code");
		int acornCheked=code.GetComponent<SceneParam>().AcornChecked;

		// Shows the live checked-acorn count every frame.
		GetComponent<GUIText>().text=""+(acornCheked);

	}
}
