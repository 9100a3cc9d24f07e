/*
 * Each physics step eases the door children toward 90 degrees when Open, else 0, with the right
 * door mirrored.
 */
using UnityEngine;

public class Trap : MonoBehaviour
{
    public bool Open;
    public bool OneSlap;

    private float Angle;

	void Start ()
	{

	}

	void FixedUpdate ()
	{
        RotateTo();
	}

    void RotateTo()
    {
        if (Open)
        {
            Angle = 90;
        }
        else
        {
            Angle = 0;
        }
        float speed = 0.1f;

        Transform door2 = GameplayTools.FindChildrenByName(transform, "PorteDroite")[0];
        // With OneSlap only PorteDroite moves. Slerp by 0.1 closes a tenth of the remaining angle
        // each step.
        if (!OneSlap)
        {
            Transform door = GameplayTools.FindChildrenByName(transform, "PorteGauche")[0];
            door.localRotation = Quaternion.Slerp(door.localRotation, Quaternion.Euler(Vector3.forward * Angle), speed);
        }
        door2.localRotation = Quaternion.Slerp(door2.localRotation, Quaternion.Euler(Vector3.forward * -Angle), speed);
    }
}
