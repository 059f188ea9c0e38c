/*
 * Plays looping background music and button clicks from two AudioSources added to one object that
 * survives scene loads, restores saved volumes, then opens the main menu. Other scripts switch the
 * music clip between menu and gameplay, step either volume up or down, and trigger the click. Each
 * volume change is written back under the same PlayerPrefs keys that Start reads, so the levels
 * carry over between sessions.
 */
using UnityEngine;

public class StartUpSoundController_Script : MonoBehaviour
{
    public AudioClip bgMusic_MenuClip;
    public AudioClip bgMusic_GamePlayClip;
    public AudioClip buttonSound_Clip;
    
    public AudioSource bgMusic;
    /// <summary>
    /// Static, so the effects source can be reached without a reference to this component; a second
    /// instance's Start would replace it.
    /// </summary>
    public static AudioSource buttonSound;
    
    public void Start()
    {
            bgMusic=gameObject.AddComponent<AudioSource>();
            bgMusic.loop=true;
            bgMusic.clip=bgMusic_MenuClip;
            bgMusic.volume =0.01f;
            bgMusic.Play();
            
            buttonSound=gameObject.AddComponent<AudioSource>();
            buttonSound.clip=buttonSound_Clip;
            buttonSound.volume =0.9f;
            
            // Keeps this object and both sources alive across the scene change that loadMainMenu
            // starts, so the music is not restarted.
            DontDestroyOnLoad(gameObject);
            
            // Saved values override the defaults set above; the keys are written by the volume
            // step methods below.
            if(PlayerPrefs.HasKey("soundVolume"))
                bgMusic.volume=PlayerPrefs.GetFloat("soundVolume");
            else
                bgMusic.volume=0.01f;
               
            
            if(PlayerPrefs.HasKey("FXVolume"))
                buttonSound.volume=PlayerPrefs.GetFloat("FXVolume");
            else
                buttonSound.volume=0.9f;
            
    
            loadMainMenu();
    }
    
      public void loadMainMenu()
      {
      Application.LoadLevel("mainMenuScene");
      }
      
      
      public void setGamePlayBGMusic()
      {
      bgMusic.Stop();
      bgMusic.clip=bgMusic_GamePlayClip;
      bgMusic.Play();
      }
      
      public void setMenuBGMusic()
      {
      bgMusic.Stop();
      bgMusic.clip=bgMusic_MenuClip;
      bgMusic.Play();
      }
      
      /// <summary>
      /// Steps by 0.025 only while the volume is below 0.25; e.g. 0.225 becomes 0.25, and after
      /// that further calls do nothing.
      /// </summary>
      public void soundVolumeInc()
      {
        if(bgMusic.volume<0.25f)
        {
            bgMusic.volume+=0.025f;
            PlayerPrefs.SetFloat("soundVolume",bgMusic.volume);
        }
      }
      
      public void soundVolumeDec()
      {
          if(bgMusic.volume>0)
          {
            bgMusic.volume-=0.025f;
            PlayerPrefs.SetFloat("soundVolume",bgMusic.volume);
          }
      }
      
      /// <summary>
      /// Effects use a larger step of 0.05, capped at 0.5, so ten steps cover the range just as the
      /// music's ten steps do.
      /// </summary>
      public void FXVolumeInc()
      {
        if(buttonSound.volume<0.5f)
        {
            buttonSound.volume+=0.05f;
            PlayerPrefs.SetFloat("FXVolume",buttonSound.volume);
        }
      }
      
      public void FXVolumeDec()
      {
        if(buttonSound.volume>0)
        {
            buttonSound.volume-=0.05f;
            PlayerPrefs.SetFloat("FXVolume",buttonSound.volume);
        }
      }
      
      /// <summary>
      /// PlayOneShot lets quick repeated clicks overlap instead of cutting each other off.
      /// </summary>
      public void playButtonSound()
      {
      buttonSound.PlayOneShot(buttonSound_Clip);
      }
}
