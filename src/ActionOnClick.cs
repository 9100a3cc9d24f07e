using UnityEngine;

/// <summary>
/// Remembers the first click on its object, so that a linked hint can fade away.
/// </summary>
public class ActionOnClick : MonoBehaviour
{
	public bool FirstClick;

	void OnMouseUpAsButton()
	{
		FirstClick = true;
	}
}
