using UnityEngine;

/// <summary>
/// Gives every child text the same scale and height at start; texts tagged TextLit sit 0.01 lower.
/// </summary>
public class FontSize : MonoBehaviour 
{
	public float MenuFontSize;
	public float Y;
	void Start()
	{
		GUIText[] textList = GetComponentsInChildren<GUIText>();
		foreach(GUIText text in textList)//Pour chaque texte du tableau
		{
			// Z scale of 0 flattens the text object, which only affects its size on x and y.
			text.gameObject.transform.localScale = new Vector3(MenuFontSize,MenuFontSize,0);
			text.gameObject.transform.localPosition = new Vector3(text.gameObject.transform.localPosition.x,Y,text.gameObject.transform.localPosition.z);//Changement de la position sur l'axe y
			if(text.gameObject.tag == "TextLit")
			{
				text.gameObject.transform.localPosition = new Vector3(text.gameObject.transform.localPosition.x,text.gameObject.transform.localPosition.y-0.01f,text.gameObject.transform.localPosition.z);//petit fix pour les textes lit
			}
		}
	}

	void Update()
	{
	
	}
}
