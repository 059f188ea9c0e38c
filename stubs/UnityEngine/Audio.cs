// Stand-in for the engine's audio: nothing is heard; playing prints the clip and the volume.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public bool loop;
        public AudioClip clip;
        float level = 1;

        // Kept between 0 and 1, as the engine does.
        public float volume
        {
            get { return level; }
            set { level = Math.Clamp(value, 0, 1); }
        }

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip sound)
        {
            Engine.Print("play " + sound.name + " at " + volume.ToString("0.###", CultureInfo.InvariantCulture));
        }

        public void Stop()
        {
            Engine.Print("stop " + clip.name);
        }
    }
}
