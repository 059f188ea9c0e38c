using UnityEngine;

/// <summary>
/// On each player car. Plays the car's two engine loops at EVolume and LVolume, applying them each
/// frame. EVolume starts at the effects volume, as the pause menu's exits set it.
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
        EVolume = StartUpSoundController_Script.buttonSound.volume;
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
