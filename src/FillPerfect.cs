using UnityEngine;

/// <summary>
/// For one crown tier, places a crown on each level whose saved acorn score meets that tier's
/// threshold, and an empty crown on other reached levels.
/// </summary>
public class FillPerfect : MonoBehaviour 
{
	public bool Acorn;
	public int Pallier;
	public int LevelPerWorld;
	public int CurrentWorld;
	public int TotalStar;
	void Start()
	{
		//Recuperation du plafond du monde choisi
		int plafondMonde = PlayerPrefs.GetInt("World"+CurrentWorld)+1;
		for(int i=1; i<=LevelPerWorld; i++)//Boucle jusqu'au plafond du monde courant
		{
			// Thresholds index world, tier and level from zero, so CurrentWorld and Pallier start
			// at 1.
			if(PlayerPrefs.GetInt("World"+CurrentWorld+i+"Acorn") >= GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().PerfectDataWorld[CurrentWorld-1][Pallier-1][i-1])
			{
				// Higher tiers get a smaller z so their crowns draw above the lower ones.
				GameObject go = Instantiate(Resources.Load("GUICouronne"+Pallier), new Vector3(0,0,5-Pallier), Quaternion.Euler(Vector3.zero)) as GameObject;
				go.GetComponent<MenuCoord>().X = ((i-1)%4);
				go.GetComponent<MenuCoord>().Y = ((i-1)/4);
				// Marks the crown as earned in the shared Stars table.
				GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().Stars[CurrentWorld-1][Pallier-1][i-1]=1;
				go.transform.parent = transform;//Mise du repere en enfant du menu courant
			}
			else if (i<plafondMonde)//Si le level n'est pas plus grand que le plafond
			{
				GameObject go = Instantiate(Resources.Load("GUIPasCouronne"+Pallier), new Vector3(0,0,5-Pallier), Quaternion.Euler(Vector3.zero)) as GameObject;//Creation du repere
				go.GetComponent<MenuCoord>().X = ((i-1)%4);
				go.GetComponent<MenuCoord>().Y = ((i-1)/4);
				go.transform.parent = transform;//Mise du repere en enfant du menu courant
			}
		}
	}

	void Update()
	{
		
	}
}
