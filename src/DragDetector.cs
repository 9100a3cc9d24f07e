using UnityEngine;

/// <summary>
/// Drags the whole menu row horizontally with the first touch and, on release, snaps one menu left
/// or right.
/// </summary>
public class DragDetector : MonoBehaviour 
{
    private Transform cachedTransform;         // We want a hand to a transform, but we want it private

    private Vector3 startingPos;               // The starting position of our box (to later constrain it to the set horizontal limit)

    public Vector3 CachedPos;                  //We'll use this to guage which way we swiped last


    private float _horizontalLimit = 2.00f;            // Tweak this to set the limit of horizontal movement allowed, eg. how far right or left our box can go

    /// <summary>
    /// Pixel delta times this factor gives world units; a 30 pixel move shifts about 0.1.
    /// </summary>
    private float dragSpeed = 0.0035f;	// Each finger movement results in a speed (delta) to move across the screen, multiplying it (slightly) allows a little acceleration

	void Start()
	{
		
        cachedTransform = transform;        // We'll cache the transform for faster game code

        startingPos = cachedTransform.position;    // We'll take a copy of the starting position here	

		CachedPos = cachedTransform.position;
	}

	void Update()
	{

   		if(Input.touchCount>0)//if touching screen 
		{
			Vector2 movement=Input.GetTouch(0).deltaPosition;		// Get movement of the finger since last	
						
        	switch(Input.GetTouch(0).phase)	// React to the phase of our first (and only finger)
			{
	           	// A new touch stops all menus from gliding back so the finger controls them.
	           	case TouchPhase.Began:
				GUIGoToPointByVelocity[] ggtpbv = GetComponentsInChildren<GUIGoToPointByVelocity>();
				foreach(GUIGoToPointByVelocity t in ggtpbv)//Pour chaque repere de menu
				{
					t.Go = false;
				}
				break;
				case TouchPhase.Moved:
					DragObject (movement);
					
				// Buttons are disabled while dragging so releasing the finger does not click one.
				ClicOnGUITexture[] cogt = GetComponentsInChildren<ClicOnGUITexture>();
				foreach(ClicOnGUITexture t in cogt)//Pour chaque repere de menu
				{
					t.DisableMove = true;
				}
				break;
				case TouchPhase.Ended:
				ClicOnGUITexture[] cogt2 = GetComponentsInChildren<ClicOnGUITexture>();
				foreach(ClicOnGUITexture t in cogt2)//Pour chaque repere de menu
				{
					t.DisableMove = false;
				}
				// MenuS is the menu still marked Active; the name checks below assume one exists.
				GameObject MenuS = null;
				GameObject[] MenusList = GameObject.FindGameObjectsWithTag("Menu");//Recuperation de l'ensemble des menus
				foreach(GameObject menu in MenusList)//Pour chaque menu
				{
					if(menu.GetComponent<GUIGoToPointByVelocity>().Active)//Recuperer le menu déjà actif
					{
						MenuS = menu;
						break;
					}
				}
				GUIGoToPointByVelocity[] ggtpbvS = GetComponentsInChildren<GUIGoToPointByVelocity>();
				// A drag of at least 0.25 units to the left moves every target one unit left
				// unless GUIMainMenu4, the rightmost, is active.
				if(CachedPos.x-cachedTransform.position.x >= 0.25f && MenuS.name != "GUIMainMenu4") //Si on a swipe vers la gauche & Si on est pas au menu le plus a droite
				{
					
					foreach(GUIGoToPointByVelocity t in ggtpbvS)//Pour chaque repere de menu
					{
						t.Target = new Vector3(t.Target.x-(1),t.Target.y,t.Target.z);//On modifie les coordonnees voulues selon l'axe x
						// Only the menu whose target becomes zero stays or becomes active; all
						// others are deactivated.
						if(t.Active && t.Target != Vector3.zero)//Si ils etaient actives & si ils bougent
						{
							t.Active = false;//Les desactiver
						}
						if(!t.Active && t.Target == Vector3.zero)//Si ils n'etaient pas actives & si ils reviennent au centre
						{
							t.Active = true;//Les Activer
						}
					}
					GameObject.FindGameObjectWithTag("Page").GetComponent<RefreshPages>().Refresh();
				}
				else if(CachedPos.x-cachedTransform.position.x <= -0.25f && MenuS.name != "GUIMainMenu1")//Si on est pas au premier menu
				{
					foreach(GUIGoToPointByVelocity t in ggtpbvS)//Pour chaque repere de menu
					{
						t.Target = new Vector3(t.Target.x+(1),t.Target.y,t.Target.z);//On modifie les coordonnees voulues selon l'axe x
						if(t.Active && t.Target != Vector3.zero)//Si ils etaient actives & si ils bougent
						{
							t.Active = false;//Les desactiver
						}
						if(!t.Active && t.Target == Vector3.zero)//Si ils n'etaient pas actives & si ils reviennent au centre
						{
							t.Active = true;//Les Activer
						}
					}
					GameObject.FindGameObjectWithTag("Page").GetComponent<RefreshPages>().Refresh();
				}
    
				// Reference points reset to the current position so the next drag limit and swipe
				// test start from here.
				startingPos = cachedTransform.position;    // We'll take a copy of the starting position here	
				CachedPos = cachedTransform.position;

				// Menus resume gliding toward their targets only after the targets are updated.
				foreach(GUIGoToPointByVelocity t in ggtpbvS)//Pour chaque repere de menu
				{
					t.Go = true;
				}
				break;
			}
    	}
	}
 
	void DragObject(Vector2 deltaPosition)
	{
		// Each frame's movement is capped at 30 pixels either way, then clamped to 2 units around
		// the start.
		if(deltaPosition.x > 30)//Si le mouvement est supérieur a 30
		{
			deltaPosition.x = 30;//Le bloquer a 30
		}

		if(deltaPosition.x  < -30)//Si le mouvement est inférieur a -30
		{
			deltaPosition.x  = -30;//Le bloquer a -30
		}
		//Deplacer l'ensemble des menus
        cachedTransform.position = new Vector3(Mathf.Clamp(((deltaPosition.x * dragSpeed) + cachedTransform.position.x), startingPos.x-_horizontalLimit,startingPos.x+_horizontalLimit), cachedTransform.position.y, cachedTransform.position.z);
	}
}
