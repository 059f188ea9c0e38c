// Stand-in for the engine's audio: nothing is heard; playing, and a change of what is heard, print
// the clip and the volume.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public static class AudioListener
    {
        internal static float level = 1;

        public static float volume
        {
            get { return level; }
            set
            {
                if (value != level)
                    Engine.Print("listener at " + AudioSource.Format(value));
                level = value;
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public bool loop;
        public AudioClip clip;
        float level = 1;
        bool playing;

        // Kept between 0 and 1, as the engine does. A change while the clip plays prints.
        public float volume
        {
            get { return level; }
            set
            {
                float next = Math.Clamp(value, 0, 1);
                if (playing && next != level)
                    Engine.Print("volume " + clip.name + " at " + Format(next));
                level = next;
            }
        }

        internal static string Format(float value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }

        public void Play()
        {
            PlayOneShot(clip);
            playing = true;
        }

        public void PlayOneShot(AudioClip sound)
        {
            Engine.Print("play " + sound.name + " at " + Format(volume));
        }

        public void Stop()
        {
            Engine.Print("stop " + clip.name);
            playing = false;
        }
    }
}
