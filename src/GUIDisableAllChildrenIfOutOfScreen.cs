/*
 * Each frame, turns the GUITexture and GUIText components under every descendant on or off
 * depending on whether its x lies inside the visible band between -0.2 and XLimit.
 */
using UnityEngine;

public class GUIDisableAllChildrenIfOutOfScreen : MonoBehaviour 
{
	private float XLimit = 1.20f;
	void Start()
	{
	
	}

	void Update()
	{
		Transform[] transforms = GetComponentsInChildren<Transform>();//for each child of the game object
		foreach(Transform t in transforms)
		{
			// At exactly 1.2 or -0.2 neither branch runs, so those components keep their previous
			// state.
			if(t.position.x > XLimit || t.position.x < -0.2f)
			{
				SetAllGUIComponent(t,false);
			}
			if(t.position.x < XLimit)
			{
				if(t.position.x > -0.2f)
				{
					SetAllGUIComponent(t,true);
				}
			}
		}
	}

	void SetAllGUIComponent(Transform ThisTransform, bool State)
	{
		GUITexture[] Gt = ThisTransform.GetComponentsInChildren<GUITexture>();
		foreach(GUITexture t in Gt)
		{
			t.enabled = State;
		}
		GUIText[] Gtext = ThisTransform.GetComponentsInChildren<GUIText>();
		foreach(GUIText t in Gtext)
		{
			t.enabled = State;
		}
	}
}
