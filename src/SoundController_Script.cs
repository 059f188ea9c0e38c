using UnityEngine;

/// <summary>
/// On each player car. Plays the car's two engine loops at EVolume and LVolume, which the pause
/// menu's exits set, applying them each frame.
/// </summary>
public class SoundController_Script : MonoBehaviour
{
    public static float EVolume;
    public static float LVolume;

    public AudioClip engineSound_Clip;
    public AudioClip loopSound_Clip;

    AudioSource engineSound;
    AudioSource loopSound;

    public void Start()
    {
        engineSound = gameObject.AddComponent<AudioSource>();
        engineSound.loop = true;
        engineSound.clip = engineSound_Clip;
        engineSound.volume = EVolume;
        engineSound.Play();

        loopSound = gameObject.AddComponent<AudioSource>();
        loopSound.loop = true;
        loopSound.clip = loopSound_Clip;
        loopSound.volume = LVolume;
        loopSound.Play();
    }

    public void Update()
    {
        engineSound.volume = EVolume;
        loopSound.volume = LVolume;
    }
}
