using UnityEngine;

/// <summary>
/// Destroys this object once its position on the chosen axis leaves the range MinValue to MaxValue;
/// the defaults never trigger.
/// </summary>
public class DestroyIfToLowOnAxe : MonoBehaviour 
{
	public Axes Axe;
	public float MinValue = float.MinValue;//Min value of the position the object can be on given axe
	public float MaxValue = float.MaxValue;//Max value of the position the object can be on given axe

	void Start()
	{
	
	}

	void Update()
	{
		if(Axe == Axes.X)//Si on est sur l'axe x
		{
			if(transform.position.x < MinValue || transform.position.x > MaxValue)//Si la position de l'objet von axe x est inférieur a la limite minimum ou supérieure a la limite maximum
			{
				DestroyAcorn(gameObject);//Destruction de l'acorn
			}
		}
		else if(Axe == Axes.Y)//Si on est sur l'axe y
		{
			if(transform.position.y < MinValue || transform.position.y > MaxValue)//Si la position de l'objet von axe y est inférieur a la limite minimum ou supérieure a la limite maximum
			{
				DestroyAcorn(gameObject);//Destruction de l'acorn
			}
		}
		else if(Axe == Axes.Z)//Si on est sur l'axe z
		{
			if(transform.position.z < MinValue || transform.position.z > MaxValue)//Si la position de l'objet von axe z est inférieur a la limite minimum ou supérieure a la limite maximum
			{
				DestroyAcorn(gameObject);//Destruction de l'acorn
			}
		}
	}
	
	/// <summary>
	/// Only an unchecked Ball lowers the remaining count, and only in scenes without a spawner.
	/// </summary>
	private void DestroyAcorn(GameObject acorn)
	{
		SceneParam sp = GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>();
		//Si c'est une balle, si il n'y a pas de spawner sur la map, si la balle n'est pas checked
		if(acorn.tag == "Ball" && !sp.AcornSpawnerOnScene && !acorn.GetComponent<Acorn>().Checked)
		{
			//Baisser le nombre de balles restantes - 1
			sp.AcornPotentiallyCheckable--;
		}
		// The object is destroyed whatever its tag, even when the counter is left untouched.
		Destroy(acorn);//Destruction de l'acorn
	}

	public enum Axes{X,Y,Z}//Choix des axes
}
