using UnityEngine;

/*
 * Put this script on an object you want to give a material type to.
 */

public class MaterialTypeObject : MonoBehaviour 
{
	public MaterialType ObjectMaterial;		
	[System.NonSerialized]
	public MaterialType PrevObjMaterial; //previous object's material
	
    GameObject mContactObj;
    ContactSoundManager mContactManager;
    public bool AllowContactSounds = true;
    public float ContactVolume = 0.5f;
    public float FootstepsVolume = 0.5f;
    public float InitialPulseAlpha = 1.0f;
    public float PulseRange = 10.0f;
    [System.NonSerialized]
	public bool MatExistInGlobal = true;

	/// <summary>
	/// Contact sounds need a ContactSoundManager on "_ContactManager"; without one, the script
	/// disables itself.
	/// </summary>
	void Start()
	{
		mContactObj = GameObject.Find ("_ContactManager");		
		if (!mContactObj)
		{
			enabled = false;
			return;
		}
		mContactManager = mContactObj.GetComponent<ContactSoundManager>();
		if (!mContactManager)
		{
			enabled = false;
			return;
		}		
	}
	void OnCollisionEnter(Collision col)
	{
        if (!AllowContactSounds || !mContactManager)
            return;
		GameObject otherObject = col.gameObject;
		
		EchoThrown thrownObject = otherObject.GetComponent<EchoThrown>();
		if (!thrownObject)
			return;		
		
		// The first contact after a throw is swallowed, and the flag is cleared so the next
		// contact plays.
		if (thrownObject.DisableFirstContact)
		{
			thrownObject.DisableFirstContact = false;
			return; //prevent sound from playing on first contact             
		}
		float thrownObjVelocityMax = thrownObject.VelocityforMaxLoudness;		
		float rangeOfSound = thrownObject.MaxRangeOfSound;
        float loudnessMul = thrownObject.LoudnessMultiplier * ContactVolume;        
		float collisionVelocity = col.relativeVelocity.magnitude;
		// Velocity is clamped, so the ratio stays at or below 1. For example, with velocity 15,
		// maximum 10 and loudnessMul 0.25, the ratio is 1 and volume is 0.25. A maximum of 0 would
		// divide by zero.
		if(collisionVelocity > thrownObjVelocityMax)
		{
			collisionVelocity = thrownObjVelocityMax;
		}
		float volume = (collisionVelocity/thrownObjVelocityMax) * loudnessMul;
		mContactManager.PlaySoundOfTypeAtPos (col.contacts[0].point, ObjectMaterial, volume, rangeOfSound); 
    }
	public MaterialType GetObjectMaterial()
	{
		return ObjectMaterial;	
	}
}
