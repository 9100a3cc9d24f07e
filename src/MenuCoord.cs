using UnityEngine;

/// <summary>
/// A slot of the 4 by 4 level grid of its menu, 0,0 top left; placed when it starts, keeping its z.
/// </summary>
public class MenuCoord : MonoBehaviour
{
	public int X;
	public int Y;
	float Left = 0.2f;//Position du premier repere
	float Top = 0.8f;
	float Step = 0.2f;//Ecart entre deux reperes

	void Start()
	{
		transform.localPosition = new Vector3(Left + X * Step, Top - Y * Step, transform.localPosition.z);
	}
}
