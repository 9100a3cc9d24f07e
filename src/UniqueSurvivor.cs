/*
 * Clears CursorOnGui once LastTimeCursorOnGUI is over 0.1 seconds old; nothing here sets the flag
 * true.
 */
using UnityEngine;

public class UniqueSurvivor : MonoBehaviour {
    public static UniqueSurvivor Instance;

    public float LastTimeCursorOnGUI;
    public bool CursorOnGui;

	void Start () {
        LastTimeCursorOnGUI = Time.time;
    }
	
	void Update () {
        if (Time.time - LastTimeCursorOnGUI > 0.1f)
        {
            CursorOnGui = false;
        }
	}
}
