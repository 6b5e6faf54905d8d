using UnityEngine;

/*
 * Put this script on "_ContactManager", with one clip per MaterialType.
 */

public class ContactSoundManager : MonoBehaviour
{
	public AudioClip[] ContactSounds;

	/// <summary>
	/// Plays the material's clip on an object of its own at pos, which SoundEndDeath removes
	/// when the clip ends.
	/// </summary>
	public void PlaySoundOfTypeAtPos(Vector3 pos, MaterialType type, float volume, float rangeOfSound)
	{
		GameObject soundObject = new GameObject("Contact Sound");
		soundObject.transform.position = pos;
		AudioSource source = soundObject.AddComponent<AudioSource>();
		source.clip = ContactSounds[(int)type];
		source.volume = volume;
		source.maxDistance = rangeOfSound;
		source.Play();
		soundObject.AddComponent<SoundEndDeath>();
	}
}
