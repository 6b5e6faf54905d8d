using UnityEngine;

/// <summary>
/// Destroys its object once its AudioSource has stopped playing.
/// </summary>
public class SoundEndDeath : MonoBehaviour
{
    void Update()
    {
        if (!audio.isPlaying)
            Destroy(gameObject);
    }
}
