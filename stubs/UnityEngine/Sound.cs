// A stand-in for the Unity engine's API, not the engine: no audio device. A source prints what it plays and
// counts as playing until its clip's length has passed; the microphone hears Frame.MicLevel.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public readonly float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public void GetData(float[] data, int offsetSamples)
        {
            // Ignores offsetSamples and fills every slot with Frame.MicLevel for the microphone
            // clip, or 0 for others, whereas Unity copies the clip's stored samples from that
            // offset.
            for (int i = 0; i < data.Length; i++)
                data[i] = this == Microphone.recording ? Frame.MicLevel : 0;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public float maxDistance = 500;
        double startedAt = -1;

        /// <summary>
        /// Playing lasts for the clip's length in real time, whatever the time scale; a looping
        /// source counts as playing until Stop.
        /// </summary>
        public bool isPlaying { get { return startedAt >= 0 && (loop || Time.realTime - startedAt < clip.length); } }

        public void Play()
        {
            startedAt = Time.realTime;
            Console.WriteLine("Sound " + clip.name + " volume " + volume.ToString("0.###", CultureInfo.InvariantCulture) + " at " + transform.position);
        }

        public void Stop() { startedAt = -1; }
    }

    public static class Microphone
    {
        internal static AudioClip recording;
        static double startedAt;
        static int frequency;

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            startedAt = Time.realTime;
            Microphone.frequency = frequency;
            return recording = new AudioClip("Microphone", lengthSec);
        }

        public static int GetPosition(string deviceName)
        {
            return (int)((Time.realTime - startedAt) * frequency) % (int)(recording.length * frequency);
        }
    }
}
