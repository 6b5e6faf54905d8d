using UnityEngine;

/// <summary>
/// Plays the audio logs of the collection panel through the AudioSource beside it.
/// </summary>
public class CollectionMenu : MonoBehaviour
{
    public AudioClip[] AudioLogs;
    int mActiveLog = -1;

    /// <summary>
    /// MainMenu calls this on every pass while a log is selected, so a log plays once, when it
    /// becomes the active one. An id outside 0 to 7 leaves no log active.
    /// </summary>
    public void ActivateLog(int id)
    {
        if (id == mActiveLog)
            return;
        mActiveLog = id;
        if (id >= 0 && id < AudioLogs.Length)
        {
            audio.clip = AudioLogs[id];
            audio.Play();
        }
    }

    public void StopLog(int id)
    {
        if (audio.clip == AudioLogs[id] && audio.isPlaying)
            audio.Stop();
    }
}
