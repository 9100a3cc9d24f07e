using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The balls inside the sorter and when the first of them came in, kept by its TriggerSort.
/// </summary>
public class AcornSorter : MonoBehaviour
{
	public List<GameObject> Balls = new List<GameObject>();
	public float Timer;
}
