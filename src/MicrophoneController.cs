using UnityEngine;

/// <summary>
/// Records the default microphone and keeps Loudness, the largest absolute value among the
/// newest samples. The menu enables it only while it wants the microphone.
/// </summary>
public class MicrophoneController : MonoBehaviour
{
    public float Loudness;
    AudioClip mClip;
    float[] mSamples = new float[128];

    void Start()
    {
        mClip = Microphone.Start(null, true, 1, 44100);
    }

    void Update()
    {
        int position = Microphone.GetPosition(null) - mSamples.Length;
        if (position < 0)
            return;
        mClip.GetData(mSamples, position);
        Loudness = 0;
        foreach (float sample in mSamples)
            Loudness = Mathf.Max(Loudness, Mathf.Abs(sample));
    }
}
