/*
 * Writes the scene's bonus count out of three once at start, not updated afterwards.
 */
using UnityEngine;

public class GUIBonusCounter : MonoBehaviour 
{
	void Start()
	{
		SceneParam sp = GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>();
		GetComponent<GUIText>().text = sp.NbBonus + " / 3";
	}

	void Update()
	{
	
	}
}
