using UnityEngine;

/*
 * Put this script on an object that can be thrown; MaterialTypeObject reads it on contact.
 */

public class EchoThrown : MonoBehaviour
{
	public bool DisableFirstContact = true;
	public float VelocityforMaxLoudness = 10;
	public float MaxRangeOfSound = 20;
	public float LoudnessMultiplier = 1;
}
