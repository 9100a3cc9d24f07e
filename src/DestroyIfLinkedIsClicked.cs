/*
 * Once the linked object's ActionOnClick reports its first click, every GUITexture and GUIText
 * under this object fades out frame by frame, and the object is destroyed once both kinds have
 * reached zero alpha.
 */
using UnityEngine;

public class DestroyIfLinkedIsClicked : MonoBehaviour 
{
	public GameObject Link;
	public float DiminutionFactor = 1;
	bool OkText;
	bool OkTexture;

	void Start()
	{
	
	}

	void Update()
	{
		if(Link.GetComponent<ActionOnClick>() != null && Link.GetComponent<ActionOnClick>().FirstClick)
		{
			GUITexture[] Gtextures = GetComponentsInChildren<GUITexture>();
			foreach(GUITexture tex in Gtextures)
			{
				if(tex.color.a > 0)
				{
					tex.color = new Color(tex.color.r,tex.color.g,tex.color.b,tex.color.a-(Time.deltaTime/DiminutionFactor));
				}
				if(tex.color.a <= 0)
				{
					OkTexture = true;
				}
			}
			
			GUIText[] Gtexts = GetComponentsInChildren<GUIText>();
			foreach(GUIText text in Gtexts)
			{
				if(text.material.color.a > 0)
				{
					// Text fades twice as fast: with DiminutionFactor 1, an alpha of 0.5 is gone
					// after 0.25 s, a texture's after 0.5 s.
					text.material.color = new Color(text.material.color.r,text.material.color.g,text.material.color.b,text.material.color.a-(2*Time.deltaTime/DiminutionFactor));
				}
				if(text.material.color.a <= 0)
				{
					OkText = true;
				}
			}

			if(OkText && OkTexture)//si le texte et la transparence sont a 0
			{
				Destroy(gameObject);
			}
		}
	}
}
