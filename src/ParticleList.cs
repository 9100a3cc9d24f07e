/*
 * Holds an inspector-editable list of GameObjects for other components to read.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticleList : MonoBehaviour {
	public List<GameObject> Particles = new List<GameObject>();
}
