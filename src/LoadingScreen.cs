using UnityEngine;

/// <summary>
/// Shows the loading picture while loading_on is set; it is cleared once the new level has loaded.
/// </summary>
public class LoadingScreen : MonoBehaviour
{
	public bool loading_on;

	void Update()
	{
		GetComponent<GUITexture>().enabled = loading_on;//Affichage du loading
	}

	void OnLevelWasLoaded(int level)
	{
		loading_on = false;
	}
}
