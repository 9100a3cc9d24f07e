using UnityEngine;

/// <summary>
/// Covers unreached level slots of a world and, for a locked world above 1, adds one more cover at
/// slot 0,0.
/// </summary>
public class FillHidden : MonoBehaviour 
{
	public int MaxLevel;
	public int WorldName;
	void Start()
	{
		// The saved World value is the highest level reached, so the slots after level temp are
		// hidden.
		int temp = PlayerPrefs.GetInt("World"+WorldName)+1;
		for(int i=0; i<MaxLevel-temp; i++)//Boucle jusqu'au plafond du monde courant
		{
			GameObject go = Instantiate(Resources.Load("GUIHidden"), new Vector3(0,0,2), Quaternion.Euler(Vector3.zero)) as GameObject;//Creation du repere
			// Slots fill from the bottom-right of a 4 by 4 grid: i of 0 gives 3,3 and i of 5 gives
			// 2,2.
			go.GetComponent<MenuCoord>().X = 3-(i%4);
			go.GetComponent<MenuCoord>().Y = 3-(i/4);
			go.transform.parent = transform;//Mise du repere en enfant du menu courant
		}
		if(PlayerPrefs.GetInt("WorldUnlocked"+WorldName) == 0 && WorldName > 1)
		{
			GameObject go = Instantiate(Resources.Load("GUIHidden"), new Vector3(0,0,2), Quaternion.Euler(Vector3.zero)) as GameObject;//Creation du repere
			go.GetComponent<MenuCoord>().X = 0;
			go.GetComponent<MenuCoord>().Y = 0;
			go.transform.parent = transform;//Mise du repere en enfant du menu courant
		}
	}

	void Update()
	{
	
	}
}
