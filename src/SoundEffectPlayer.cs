using UnityEngine;

/// <summary>
/// Plays the clip of the AudioSource beside it on a loop from Start.
/// </summary>
public class SoundEffectPlayer : MonoBehaviour
{
    public float Volume
    {
        get { return audio.volume; }
        set { audio.volume = value; }
    }

    void Start()
    {
        audio.loop = true;
        audio.Play();
    }
}
