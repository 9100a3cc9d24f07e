using UnityEngine;

/// <summary>
/// Each frame shows the total matched acorns over all exits, or an empty text when there are no
/// exits.
/// </summary>
public class GUIBallCounter : MonoBehaviour 
{
	public bool Active;
	public int BlockCounter = 0;
	
	void Start()
	{
		
	}

	void Update()
	{
		GameObject[] Exits = GameObject.FindGameObjectsWithTag("Exit");
		if(Exits.Length != 0)//Si les tableau de sortie n'est pas vide
		{
			BlockCounter = 0;
			foreach(GameObject exit in Exits)//Pour chaque sortie du tableau
			{
				BlockCounter += exit.GetComponent<ExitBlockCounter>().BlockCounter;
			}
			GetComponent<GUIText>().text =  BlockCounter.ToString();
		}
		else
		{	GetComponent<GUIText>().text = string.Empty;}
	}
}
