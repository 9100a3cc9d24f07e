using UnityEngine;

/// <summary>
/// A ball of the level; Checked is set once an exit has locked it.
/// </summary>
public class Acorn : MonoBehaviour
{
	public bool Checked;
}
