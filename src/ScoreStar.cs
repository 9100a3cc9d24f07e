/*
 * Shows one star tier on the result screen. Start writes the tier's acorn threshold for the
 * current world and level into its child texts. Update watches the counter's CurrentNb and, once
 * it reaches that threshold, reveals the star texture with a sound and swaps the child fonts.
 */
using UnityEngine;

public class ScoreStar : MonoBehaviour {
	
	public int Pallier = 0;
	public Font FontOff;
	public Font FontLit;
	bool TextOk;
	/// <summary>
	/// Starts at -1 so the first Update always reads the counter.
	/// </summary>
	public int TempNb = -1;
	// Use this for initialization
	void Start () {
		GUIText[] Children = GetComponentsInChildren<GUIText>();
		foreach (GUIText TheChild in Children)
		{
			// Pallier is the 1-based tier, so it indexes the threshold arrays minus one.
			TheChild.text = GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().PerfectDataWorld[GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().World-1][Pallier-1][GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().LevelNo-1].ToString();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (TempNb != GameObject.FindGameObjectWithTag("Counter").GetComponent<VictoryCounterMax>().CurrentNb)
		{
			TempNb = GameObject.FindGameObjectWithTag("Counter").GetComponent<VictoryCounterMax>().CurrentNb;
			if (TempNb >= GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().PerfectDataWorld[GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().World-1][Pallier-1][GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().LevelNo-1])
			{
				if (GetComponent<GUITexture>() != null && !GetComponent<GUITexture>().enabled)
				{
					// Pitch is Pallier / 3, so tier 1 plays at about 0.33 and tier 3 at 1.
					GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>().Play(GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>().Sounds[1], GameObject.FindGameObjectWithTag("MainCamera").transform.position,0.2f, Pallier / 3f);
					GetComponent<GUITexture>().enabled = true;
				}
				if (GetComponent<GUIText>() != null && !TextOk)
				{
					// TextOk makes the font swap happen only once.
					TextOk = true;
					GUIText[] Children = GetComponentsInChildren<GUIText>();
					foreach (GUIText TheChild in Children)
					{
						if (TheChild.gameObject.tag == "TextLit")
							TheChild.font = FontLit;
						else
							TheChild.font = FontOff;
					}
				}
			}
		}
	}
}
