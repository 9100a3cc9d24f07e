/*
 * Holds an inspector-editable list of AudioClips for other components to look up.
 */
using UnityEngine;
using System.Collections.Generic;
public class SoundList : MonoBehaviour {
	public List<AudioClip> Sounds = new List<AudioClip>();
}
