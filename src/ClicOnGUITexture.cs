using UnityEngine;

/// <summary>
/// Click and hover handler for every GUITexture button; the branch taken depends only on the
/// GameObject name, so renaming a button in the scene silently disables its action.
/// </summary>
public class ClicOnGUITexture : MonoBehaviour 
{
	public string SceneName;
	public Texture BasicTexture;
	public Texture HoverTexture;
	public Texture AltBasicTexture;
	public Texture AltHoverTexture;
	public bool Disable;
	public bool DisableMove;

	/// <summary>
	/// If music is already muted on load, the normal and alternate texture pairs are swapped so the
	/// button starts in its muted look and later clicks toggle from the right state.
	/// </summary>
	void Start()
	{
		if(transform.name == "GUITextureMusic") //Si c'est le bouton Music
		{
			AudioManager am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
			if(am.Musicmute)
			{
				transform.GetComponent<GUITexture>().texture = AltBasicTexture;
				Texture TempTexture = BasicTexture;
				Texture TempTextureHover = HoverTexture;
				BasicTexture = AltBasicTexture;
				HoverTexture = AltHoverTexture;
				AltBasicTexture = TempTexture;
				AltHoverTexture = TempTextureHover;
			}
		}
	}

	void Update()
	{
	
	}
	
	void OnMouseUpAsButton()//-Selection
	{
		// DisableMove is set while a swipe drags the menus, so a finger lifted after dragging does
		// not count as a click.
		if(Disable || DisableMove)
		{
			return;
		}

		transform.GetComponent<GUITexture>().texture = HoverTexture;


		AudioManager am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
		// Every accepted click plays the first AudioManager sound at the main camera, before any
		// branch runs.
		am.Play(am.Sounds[0], GameObject.FindGameObjectWithTag("MainCamera").transform, 2f, 1f);//son de validation du bouton

		#region "Boutons menu"
		if(transform.name == "GUITextureMusic") //Si c'est le bouton Music
		{
			// Muting music also sets the general mute flag, and unmuting clears it, so this button
			// overrides the Sounds button either way.
			if(am.Musicmute == false)//Si la musique est lancee
			{
				am.Musicmute = true;//Musicmut=true
				am.mute = true;//les sons sont desactives
				transform.GetComponent<GUITexture>().texture = AltHoverTexture;//La texture d'activation de la musique

				// The swap makes the alternate pair the current one; two clicks restore the
				// original textures.
				Texture TempTexture = BasicTexture;
				Texture TempTextureHover = HoverTexture;
				BasicTexture = AltBasicTexture;
				HoverTexture = AltHoverTexture;
				AltBasicTexture = TempTexture;
				AltHoverTexture = TempTextureHover;
			}
			else
			{
				am.Musicmute = false;//Musicmut=false
				am.mute = false;//les sons sont actives
				transform.GetComponent<GUITexture>().texture = AltHoverTexture;//La texture d'activation de la musique
				Texture TempTexture = BasicTexture;
				Texture TempTextureHover = HoverTexture;
				BasicTexture = AltBasicTexture;
				HoverTexture = AltHoverTexture;
				AltBasicTexture = TempTexture;
				AltHoverTexture = TempTextureHover;
			}
		}else if(transform.name == "GUITextureMute") //Si c'est le bouton Sons
		{
			if(am.mute == true)//Si ils sont desactives
			{
				am.mute = false;//Sons actives
				// Only the tint changes here: white at half alpha when on, dark grey at half alpha
				// when off.
				transform.GetComponent<GUITexture>().color = new Color(1,1,1,0.5019608f);
			}
			else
			{
				am.mute = true;//sinon Sons desactives
				transform.GetComponent<GUITexture>().color = new Color(0.1882353f,0.1882353f,0.1882353f,0.5019608f);//La texture grise
			}
		}else if(transform.name == "GUITextureExit") //Si c'est le bouton exit
		{
			foreach(Transform t in GameplayTools.FindChildren(GameObject.Find("GUIConfirm").transform))
			{
				t.gameObject.SetActive(true);//Affichage de la fenetre de confirmation
			}	
		}else if(transform.name == "GUITextureBack") //Si c'est le bouton back du menu MoreGames
		{
			Application.LoadLevel("FirstScene");//Revenir au Menu principal
		}else if(transform.name == "GUITextureBackMenu") //Si c'est le bouton back
		{
			Application.LoadLevel(SceneName);//Revenir au Menu principal
		}else if(transform.name == "GUITextureAndroid") //If this is the Android button in the MoreGames menu
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.MineNo.PuzzleNuts&feature=search_result#?t=W251bGwsMSwxLDEsImNvbS5FbXlUZWFtLlB1enpsZU51dHMiXQ..");
		}else if(transform.name == "GUITextureBuy") //Si c'est le bouton buy du menu MoreGames
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.MineNo.PuzzleNuts&feature=search_result#?t=W251bGwsMSwxLDEsImNvbS5FbXlUZWFtLlB1enpsZU51dHMiXQ..");//Acheter puzzleNuts
		}else if(transform.name == "GUITextureKongregate") //Si c'est le bouton kongregate
		{
			Application.OpenURL("http://www.kongregate.com/games/MineNo/puzzlenuts");
		}else if(transform.name == "GUITextureNextWorld") //Si c'est le bouton NextWorld
		{
			// Only the menu currently marked Active may shift the row, which ignores repeated
			// clicks while menus are still moving.
			if(GameplayTools.findParentWithTag("Menu",transform).GetComponent<GUIGoToPointByVelocity>().Active)//Si le bouton est activable
			{
				GameObject[] MenuList = GameObject.FindGameObjectsWithTag("Menu");//Recuperer la liste des menus
				foreach(GameObject Menu in MenuList)//parcourir le tableau
				{
					//Bouger le menu de -1 en x
					Menu.GetComponent<GUIGoToPointByVelocity>().Target = new Vector3(Menu.GetComponent<GUIGoToPointByVelocity>().Target.x - (1.0f),0,0);
					if(Menu.GetComponent<GUIGoToPointByVelocity>().Target == Vector3.zero)//Si on est revenu au centre
					{
						Menu.GetComponent<GUIGoToPointByVelocity>().Active = true;//Activer
					}
				}
				// The clicking menu is deactivated after the loop, so it stays inactive even if
				// its own target reached zero.
				GameplayTools.findParentWithTag("Menu",transform).GetComponent<GUIGoToPointByVelocity>().Active = false;//Desactiver	
			}
			GameObject.FindGameObjectWithTag("Page").GetComponent<RefreshPages>().Refresh();
		}else if(transform.name == "GUITextureBackWorld") //Si c'est le bouton BackWorld
		{
			if(GameplayTools.findParentWithTag("Menu",transform).GetComponent<GUIGoToPointByVelocity>().Active)//Si le bouton est activable
			{
				GameObject[] MenuList = GameObject.FindGameObjectsWithTag("Menu");//Recuperer la liste des menus
				foreach(GameObject Menu in MenuList)//parcourir le tableau
				{
					//Bouger le menu de 1 en x
					Menu.GetComponent<GUIGoToPointByVelocity>().Target = new Vector3(Menu.GetComponent<GUIGoToPointByVelocity>().Target.x + (1.0f),0,0);
					if(Menu.GetComponent<GUIGoToPointByVelocity>().Target == Vector3.zero)//Si on est revenu au centre
					{
						Menu.GetComponent<GUIGoToPointByVelocity>().Active = true;//Activer
					}
				}
				GameplayTools.findParentWithTag("Menu",transform).GetComponent<GUIGoToPointByVelocity>().Active = false;//Desactiver	
			}
			GameObject.FindGameObjectWithTag("Page").GetComponent<RefreshPages>().Refresh();
		}else if(transform.name == "GUITextureRetry") //Si c'est le bouton Retry
		{
			GameObject.FindGameObjectWithTag("Manager").GetComponent<LoadingScreen>().loading_on = true;//affichage du loading
			GameObject[] tab = GameObject.FindGameObjectsWithTag("Tonneau");//Recuperation des tonneaux
			// Barrel rotations are stored on the Hand component before reloading the scene; only a
			// non-empty barrel list clears and refills them.
			if(tab.Length != 0)//Si le tableau de tonneau n'est pas vide
			{
				GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().BarrelRotations.Clear();
				foreach(GameObject tonneau in tab)//Pour chaque Tonneau de la liste
				{
					GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().BarrelRotations.Add(tonneau.transform.rotation);
					//Sauvegarde des rotations des tonneaux
				}
			}
			Application.LoadLevel(Application.loadedLevelName);//Rejouer la scene
		}else if(transform.name == "GUITexturePlay") //Si c'est le bouton play
		{
			Application.LoadLevel("WorldMenu1");//Demarrer le jeu
		}else if(transform.name == "GUITextureMenu") //Si c'est le bouton Menu
		{
			GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().BarrelRotations.Clear();
			// With no Code object in the scene the list is cleared but no scene is loaded.
			if(GameObject.FindGameObjectWithTag("Code") != null)
			{
				Application.LoadLevel("WorldMenu"+GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().World);
			}
		}else if(transform.name == "GUITextureInfo") //Si c'est le bouton Info
		{
			// The End key is set to 1 once the final level is finished, after which Info opens the
			// End scene instead.
			if(PlayerPrefs.GetInt("End") == 0)
			{
				Application.LoadLevel("Info");
			}
			else
			{
				Application.LoadLevel("End");
			}
		}
		#endregion

		#region "Boutons choix des levels"
		else if(transform.name.StartsWith("GUIBallLevel")) //Si c'est le bouton Level
		{
			GameObject.FindGameObjectWithTag("Manager").GetComponent<LevelPerfectData>().RefreshScore();//Recuperation des score
			GameObject.FindGameObjectWithTag("Manager").GetComponent<LoadingScreen>().loading_on = true;//Affichage du loading
			Application.LoadLevel(SceneName);//Affichage de la scene selectionnee
		}
		#endregion

		#region "Validation fenetre de confirmation"
		else if(transform.name == "GUIDeleteUserData")//Si c'est le bouton delete
		{
			foreach(Transform t in GameplayTools.FindChildren(GameObject.Find("GUIConfirm").transform))
			{
				t.gameObject.SetActive(true);//Affichage de la fenetre de confirmation
			}
		}else if(transform.name == "GUIYes")//Si c'est le bouton yes
		{
		    // Every saved key is erased, including progress, crowns and the End flag.
		    PlayerPrefs.DeleteAll();//Suppression des sauvegardes
			foreach(Transform t in GameplayTools.FindChildren(GameObject.Find("GUIConfirm").transform))
			{
				t.gameObject.SetActive(false);//Desactivation de la fenetre de confirmation
			}
			Application.LoadLevel("WorldMenu1");//Retour au menu
		}else if(transform.name == "GUIQuitYes")
		{
			Application.Quit();
		}else if(transform.name == "GUINo")//Si c'est le bouton non
		{
			foreach(Transform t in GameplayTools.FindChildren(GameObject.Find("GUIConfirm").transform))
			{
				t.gameObject.SetActive(false);//Desactivation de la fenetre de confirmation
			}
		}
		#endregion

		#region "Menu Debug"
		else if(transform.name == "GUIDebug") //Si c'est le bouton debug
		{
			//Debloquer les mondes
			PlayerPrefs.SetInt("World1", 15);
			PlayerPrefs.SetInt("WorldUnlocked2",1);
			PlayerPrefs.SetInt("World2", 15);
			PlayerPrefs.SetInt("WorldUnlocked3",1);
			PlayerPrefs.SetInt("World3", 15);
			PlayerPrefs.Save();//Sauvegarde
			Application.LoadLevel("WorldMenu1");//Retour au menu
		}
		#endregion

		#region "Boutons animation fin de niveau"
		else if(transform.name == "GUITextureNext") //Si c'est le bouton jouer
		{
			GameObject.FindGameObjectWithTag("Manager").GetComponent<Hand>().BarrelRotations.Clear();//Effacer les rotations des tonneaux

			//Charger la prochaine map
			SceneParam sp = GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>();
			GameObject.FindGameObjectWithTag("Manager").GetComponent<LoadingScreen>().loading_on = true;
			// Level scene names join world and level with no separator, e.g. world 2 level 5 gives
			// World26.
			string LevelName="World"+sp.World.ToString()+(sp.LevelNo+1).ToString();
			// Level 16 is treated as the last of a world; world 1 or 2 goes to a transition menu
			// like WorldMenu1to2, and world 3 goes to End.
			if(sp.LevelNo == 16)//Si on etait au dernier niveau
			{
				if(sp.World < 3)//si ce n'etait pas le dernier monde
				{
					LevelName ="WorldMenu"+sp.World.ToString()+"to"+(sp.World+1).ToString();//Charger la scene menu 
				}else//Si on etait sur le dernier niveau
				{
					LevelName = "End";//de l'afficher
					PlayerPrefs.SetInt("End",1);
					PlayerPrefs.Save();
				}
			}
			Application.LoadLevel(LevelName);
		}
		#endregion
	}

	/// <summary>
	/// Hovering records on the GUI object that the cursor is over the interface and when that
	/// happened.
	/// </summary>
	void OnMouseOver()//-Mouse hover
	{
		if(Disable || DisableMove)
		{
			return;
		}
		
		//Pour jouer avec le curseur
		if(GameObject.FindGameObjectWithTag("GUI") != null)
		{		
			GameObject.FindGameObjectWithTag("GUI").GetComponent<UniqueSurvivor>().CursorOnGui=true;
			GameObject.FindGameObjectWithTag("GUI").GetComponent<UniqueSurvivor>().LastTimeCursorOnGUI=Time.time;
		}
	}

	/// <summary>
	/// Fade and UnFade keep the colour and set alpha to a quarter or a half.
	/// </summary>
	Color Fade(Color color)
	{
		return new Color(color.r,color.g,color.b,0.2509804f);
	}
	Color UnFade(Color color)
	{
		return new Color(color.r,color.g,color.b,0.5019608f);
	}
}
