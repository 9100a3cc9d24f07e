/*
 * Highlights the page indicator that matches the active menu. It scans Menu-tagged objects for the
 * first whose GUIGoToPointByVelocity component is Active, then uses that object's name to choose
 * which child GUIPage gets the Select texture while the others get NoSelect. It runs once on Start
 * and again on any later call to Refresh.
 */
using UnityEngine;

public class RefreshPages : MonoBehaviour {
	public Texture Select;
	public Texture NoSelect;
	// Use this for initialization
	void Start () {
		Refresh();
	}

	public void Refresh()
	{
		GameObject Active = null;
		// The first Active menu found wins, and any later ones are ignored.
		GameObject[] ListMenus = GameObject.FindGameObjectsWithTag("Menu");
		foreach(GameObject Menu in ListMenus)
		{
			if (Menu.GetComponent<GUIGoToPointByVelocity>().Active)
			{
				Active = Menu;
				break;
			}
		}
		
		// Names GUIMainMenu1 to GUIMainMenu4 map to GUIPage1 to GUIPage4, each found by child name
		// under this transform.
		switch (Active.name)
		{
		case "GUIMainMenu1":
			GameplayTools.FindChildByName(transform, "GUIPage1").GetComponent<GUITexture>().texture = Select;
			GameplayTools.FindChildByName(transform, "GUIPage2").GetComponent<GUITexture>().texture = NoSelect;
			GameplayTools.FindChildByName(transform, "GUIPage4").GetComponent<GUITexture>().texture = NoSelect;
			GameplayTools.FindChildByName(transform, "GUIPage3").GetComponent<GUITexture>().texture = NoSelect;
			break;
		case "GUIMainMenu2":
			GameplayTools.FindChildByName(transform, "GUIPage2").GetComponent<GUITexture>().texture = Select;
			GameplayTools.FindChildByName(transform, "GUIPage1").GetComponent<GUITexture>().texture = NoSelect;
			GameplayTools.FindChildByName(transform, "GUIPage4").GetComponent<GUITexture>().texture = NoSelect;
			GameplayTools.FindChildByName(transform, "GUIPage3").GetComponent<GUITexture>().texture = NoSelect;
			break;
		case "GUIMainMenu3":
			GameplayTools.FindChildByName(transform, "GUIPage3").GetComponent<GUITexture>().texture = Select;
			GameplayTools.FindChildByName(transform, "GUIPage1").GetComponent<GUITexture>().texture = NoSelect;
			GameplayTools.FindChildByName(transform, "GUIPage4").GetComponent<GUITexture>().texture = NoSelect;
			GameplayTools.FindChildByName(transform, "GUIPage2").GetComponent<GUITexture>().texture = NoSelect;
			break;
		case "GUIMainMenu4":
			GameplayTools.FindChildByName(transform, "GUIPage3").GetComponent<GUITexture>().texture = NoSelect;
			GameplayTools.FindChildByName(transform, "GUIPage1").GetComponent<GUITexture>().texture = NoSelect;
			GameplayTools.FindChildByName(transform, "GUIPage4").GetComponent<GUITexture>().texture = Select;
			GameplayTools.FindChildByName(transform, "GUIPage2").GetComponent<GUITexture>().texture = NoSelect;
			break;
		// Any other name only sets GUIPage1 to Select and leaves the other three page textures as
		// they were.
		default:
			GameplayTools.FindChildByName(transform, "GUIPage1").GetComponent<GUITexture>().texture = Select;
			break;
		}
	}
}
