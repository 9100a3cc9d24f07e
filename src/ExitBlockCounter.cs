using UnityEngine;

/// <summary>
/// Exit trigger: counts acorns of its own type and locks every unchecked acorn that enters it.
/// </summary>
public class ExitBlockCounter : MonoBehaviour 
{
	public int BlockCounter;
	public GameObject Ball;
	public AudioClip Sound;
	void Start()
	{
	
	}

	void Update()
	{
	
	}

	void OnTriggerEnter(Collider other)//collision with the exit
	{
		//Si l'objet qui a touche le trigger n'est pas une balle
		if(other.gameObject.tag != "Ball" || GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().Defeat == true || GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().Victory == true)
		{
			return;
		}

		// Matching relies on Unity naming instances of the Ball prefab with the (Clone) suffix.
		if(Ball.name+"(Clone)" == other.gameObject.name && !other.gameObject.GetComponent<Acorn>().Checked )//Si c'est une balled de ce type la & si elle n'et pas checked
		{
			// Pitch rises from 0.5 toward 1 as more acorns are checked; with 2 of 4 checked it is
			// 0.75. Volume is fixed at 0.1.
			float pitch = 0.5f + ((float)GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().AcornChecked/(float)GameObject.Find("Code").GetComponent<SceneParam>().NbAcorn)/2;//Calcul du son en fonction du % de balles restantes
			GameObject.FindGameObjectWithTag("Manager").GetComponent<AudioManager>().Play(Sound,GameObject.FindGameObjectWithTag("MainCamera").transform.position,0.1f,pitch);//Jouer le son
			other.gameObject.GetComponent<Acorn>().Checked = true;//La balle est mise a l'etat checked
			other.rigidbody.mass = 50;//Sa masse est augmentee
			other.transform.parent = this.transform.parent;
			BlockCounter++;
			GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().AcornChecked++;//Variable pour le win counter
			// A matching acorn counts toward winning and also lowers the remaining checkable
			// count.
			GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().AcornPotentiallyCheckable-=1;//Variable pour le defeat counter
		}else if(Ball.name+"(Clone)" != other.gameObject.name  && !other.gameObject.GetComponent<Acorn>().Checked)
		{
			// A wrong acorn is still locked and lowers the remaining count, but adds nothing
			// toward winning.
			other.gameObject.GetComponent<Acorn>().Checked = true;//Si c'est une balle de type pas la & si elle n'etait pas checked baisser le nombre de pas checkable
			other.rigidbody.mass = 50;
			other.transform.parent = this.transform.parent;
			GameObject.FindGameObjectWithTag("Code").GetComponent<SceneParam>().AcornPotentiallyCheckable-=1;//Variable pour le defeat counter
		}
	}
	
	void OnTriggerExit(Collider other)//Exit collision with the exit
	{
		if(other.gameObject.tag != "Ball")//Si ce n'etait pas une balle
		{
			return;
		}
		//Si ce type de balle la a du etre check pendant un temps, le reposer sur la grille
		if(other.gameObject.tag == "Ball" && other.gameObject.GetComponent<Acorn>().Checked)
		{
			other.transform.position = transform.position;
			other.collider.enabled = false;
			other.rigidbody.velocity = Vector3.zero;
			other.rigidbody.useGravity = false;
		}
	}
}
