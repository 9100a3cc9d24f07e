/*
 * Runs a level's win and lose logic. Start applies gravity and restores saved barrel rotations.
 * Update declares victory or defeat from the acorn counters that other objects change, then after
 * a short delay saves barrel rotations, clears the scene, records progress in PlayerPrefs on a win
 * and shows the result screen. One Timer is shared by both delays and by the final removal, a
 * second later, of the objects kept for the screen.
 */
using UnityEngine;

public class SceneParam : MonoBehaviour {
	public Vector3 Gravity = new Vector3(0,-20,0);
	public int AcornPotentiallyCheckable = 0;
	public int NbAcorn = 0;
	public Texture2D Victory_Screen;
	public int NbBonus;
	public Texture GuiTexture; 
	public int AcornChecked; 
	public int MinAcornCheckForWin;
	public bool Victory;
	public bool Defeat;
	public bool BarrelHelp;
	public bool AcornSpawnerOnScene;
	bool VictoryScreen;
	bool DefeatScreen;
	bool LastRemove;
	float Timer;	
	public int World;
	public int LevelNo;
	
	// Use this for initialization
	void Start () {
		Physics.gravity = Gravity;
		GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().ResetPointing();
		if (GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().BarrelRotations.Count > 0 && BarrelHelp)
		{
			GameObject[] ListTonneau = GameObject.FindGameObjectsWithTag("Tonneau");
			int i = 0;
			// Rotations are applied by index in the order FindGameObjectsWithTag returns the
			// barrels, the same call used when they were saved.
			foreach (GameObject Tonneau in ListTonneau)
			{
				Tonneau.transform.rotation = GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().BarrelRotations[i];
				i++;
			}
		}
		// The list is cleared even when BarrelHelp is off, so a saved set is used by at most one
		// following Start.
		GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().BarrelRotations.Clear();
	}
	
	// Update is called once per frame
	void Update () {
		if (AcornChecked >= MinAcornCheckForWin)
		{
			// A win also needs no acorns left in play, unless a spawner is still on the scene.
			if (AcornPotentiallyCheckable == 0 || AcornSpawnerOnScene)
			{
				// Once either flag is set, the outcome never changes.
				if (!Victory && !Defeat)
				{
					Victory = true;
					Timer = Time.time;
				}
			}
		}
		
		if (Time.time - Timer > 1.0f && !VictoryScreen && Victory)
		{
			Timer = Time.time;
			VictoryScreen = true;
			
			GameObject[] ListTonneau = GameObject.FindGameObjectsWithTag("Tonneau");
			GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().BarrelRotations.Clear();
			foreach (GameObject Tonneau in ListTonneau)
			{
				GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().BarrelRotations.Add(Tonneau.transform.rotation);
			}
			
			GameObject[] allObjects = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));
			foreach (GameObject go in allObjects)
			{
				// These six names survive this sweep, and Plan2D and Directional light are removed
				// a second later.
				if (go.name != "AudioManager" && go.name != "Code" && go.name != "MainGameCamera" && go.name != "Plan2D" && go.name != "Directional light" && go.name != "Audio: music")
					Destroy(go);
			}
			
			// Destroy takes effect at the end of the frame, so Bonus objects removed just above
			// are still counted here.
			NbBonus = 3 - GameObject.FindGameObjectsWithTag("Bonus").Length;
			
			
			// The World key holds the highest level won, and winning level 16 also unlocks the
			// next world.
			if (LevelNo > PlayerPrefs.GetInt("World" + World))
			{
				if (LevelNo == 16)
				{
					if (PlayerPrefs.GetInt("WorldUnlocked" + (World+1).ToString()) == 0)
					{
						PlayerPrefs.SetInt("WorldUnlocked" + (World+1).ToString(), 1);
						PlayerPrefs.Save();
					}
				}
				
				PlayerPrefs.SetInt("World" + World, LevelNo);
			}
			
			//bonus
			if (NbBonus > PlayerPrefs.GetInt("World" + World + LevelNo + "Bonus")) 
			{
				// Keys join world and level digits, so world 2 and level 5 give "World25Bonus",
				// and only a better count is stored.
				PlayerPrefs.SetInt("World" + World + LevelNo + "Bonus", NbBonus);
				PlayerPrefs.Save();
			}
			
			
			//acorns
			if (AcornChecked > PlayerPrefs.GetInt("World" + World + LevelNo + "Acorn")) 
			{
				//score
				for (int j = 0; j <= 2; j++)
				{
					// World and level are 1-based, and j walks the three star thresholds, with
					// each threshold met setting its star.
					if (AcornChecked >= GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().PerfectDataWorld[World-1][j][LevelNo-1]) 
					{
						GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().Stars[World-1][j][LevelNo-1] = 1;
						GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().RefreshScore();
						
					}
				}
				
				PlayerPrefs.SetInt("World" + World + LevelNo + "Acorn", AcornChecked);
				PlayerPrefs.Save();
			}

			Instantiate(Resources.Load("GUIVictory"),new Vector3(0.4f,0.5f,4),Quaternion.Euler(Vector3.zero));
		}
		
		
		
		// Defeat happens when no spawner remains, no acorn is still in play and too few were
		// checked.
		if (!AcornSpawnerOnScene && AcornPotentiallyCheckable == 0 && AcornChecked < MinAcornCheckForWin && !Victory && !Defeat)
		{
			Defeat = true;
			Timer = Time.time;
		}
		
		if (Time.time - Timer > 0.5f && !DefeatScreen && Defeat)
		{
			Timer = Time.time;
			DefeatScreen = true;
			
			GameObject[] ListTonneau = GameObject.FindGameObjectsWithTag("Tonneau");
			GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().BarrelRotations.Clear();
			foreach (GameObject Tonneau in ListTonneau)
			{
				GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().BarrelRotations.Add(Tonneau.transform.rotation);
			}
			
			GameObject[] allObjects = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));
			foreach (GameObject go in allObjects)
			{
				if (go.name != "AudioManager" && go.name != "Code" && go.name != "MainGameCamera" && go.name != "Plan2D" && go.name != "Directional light" && go.name != "Audio: music")
					Destroy(go);
			}
			Instantiate(Resources.Load("GUIDefeat"),new Vector3(0.4f,0.5f,0),Quaternion.Euler(Vector3.zero));
		}
		
		
		if (DefeatScreen || VictoryScreen)
		{
			// A second after either screen appears, the two objects spared earlier are removed.
			if (Time.time - Timer > 1.0f && !LastRemove)
			{
				LastRemove = true;
				GameObject[] allObjects = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));
				foreach (GameObject go in allObjects)
				{
					if (go.name == "Plan2D" || go.name == "Directional light")
						Destroy(go);
				}
			}
		}
	}
}
