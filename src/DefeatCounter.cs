/*
 * Each frame, shows the scene's checked-acorn count against the win threshold, both read from the
 * object tagged Code.
 */
using UnityEngine;

public class DefeatCounter : MonoBehaviour 
{
	void Start()
	{
	
	}

	void Update()
	{
		GameObject Code = GameObject.FindGameObjectWithTag("Code");
		int NbAcornChecked = Code.GetComponent<SceneParam>().AcornChecked;
		GetComponent<GUIText>().text = NbAcornChecked + "/" + Code.GetComponent<SceneParam>().MinAcornCheckForWin;
	}
}
