/*
 * Checks the settings, garage and level screens through printed draw calls and saved PlayerPrefs.
 * The sound bars are read as DrawTexture widths: the one at y 357 sets menu music and the one at y
 * 477 the button sound, and relaunching with the same prefs file must restore them. Garage tests
 * fake each car reaching garageTarget with enter commands.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ScreenTests : PlayerTest
{
    [Fact]
    public void SettingsAreSavedAndRestoredOnRelaunch()
    {
        // A fresh temp path is deleted so the player starts with no prefs file; the first saved
        // setting creates it, and the second Launch reads it back.
        string file = Path.GetTempFileName();
        File.Delete(file);
        Launch(file);
        // The trailing 2 selects the second button of that style, and its bar is the one at y 477.
        Run("load settingScene", "click plusButtonStyle", "click minusButtonStyle 2");
        Assert.Contains("DrawTexture progressBarTexture 290,357,80,30", screen);
        Assert.Contains("DrawTexture progressBarTexture 290,477,360,30", screen);

        Launch(file);
        Run("load settingScene");
        Assert.Contains("DrawTexture progressBarTexture 290,357,80,30", screen);
        Assert.Contains("DrawTexture progressBarTexture 290,477,360,30", screen);
        Assert.Equal(0.035f, ((StartUpSoundController_Script)Object.FindObjectOfType(typeof(StartUpSoundController_Script))).bgMusic.volume, 3);
        // The saved widths come back as volumes: 80 gives music 0.035, and 360 gives the button
        // sound 0.85.
        Assert.Equal(0.85f, StartUpSoundController_Script.buttonSound.volume, 3);
        Assert.Contains("load mainMenuScene", Run("click backButtonStyle"));
        File.Delete(file);
    }

    [Fact]
    public void BarsAndVolumesStopAtTheirBounds()
    {
        Run("load settingScene", "click minusButtonStyle", "click minusButtonStyle", "click plusButtonStyle 2");
        StartUpSoundController_Script sound = (StartUpSoundController_Script)Object.FindObjectOfType(typeof(StartUpSoundController_Script));
        Assert.Contains("DrawTexture progressBarTexture 290,357,0,30", screen);
        Assert.Contains("DrawTexture progressBarTexture 290,477,400,30", screen);
        Assert.Equal(0f, sound.bgMusic.volume);
        Assert.Equal(0.9f, StartUpSoundController_Script.buttonSound.volume);
        // From 0, eleven clicks go past the end, but the bar stops at 400 with music at 0.25, and
        // that width is saved.
        for (int i = 0; i < 11; i++)
            Run("click plusButtonStyle");
        Assert.Contains("DrawTexture progressBarTexture 290,357,400,30", screen);
        Assert.Equal(0.25f, sound.bgMusic.volume, 3);
        Assert.Equal(400, PlayerPrefs.GetInt("progressBarWidth_Sound"));
    }

    [Fact]
    public void GarageSwitchesCarsThroughTheTarget()
    {
        Assert.Contains("load carGarageScene", Run("click playButtonSyle"));
        // Next does nothing before garageCar1 has reached the target.
        Assert.DoesNotContain("garageCar2", Run("wait 1", "click nextButtonStyle", "look"));
        string stopped = Run("enter garageTarget garageCar1", "look");
        // Once the car is at the target it stops, so the look text is the same after a second.
        Assert.Equal(stopped.Split("\n[")[0], Run("wait 1", "look").Split("\n[")[0]);
        Run("click nextButtonStyle", "click previousButtonStyle", "enter garageTarget garageCar1");
        Assert.Contains("garageCar2 at", Run("enter garageTarget garageCar2", "look"));
        Assert.DoesNotContain("garageCar1", Run("look"));
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedPlayerCar"));
        // After previous, car 2 leaves through the target and car 1 arrives, which leaves car 1
        // shown and selected.
        Run("click previousButtonStyle", "enter garageTarget garageCar2", "enter garageTarget garageCar1");
        Assert.Contains("garageCar1 at", Run("look"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedPlayerCar"));
        Assert.Contains("load mainMenuScene", Run("click backButtonStyle"));
        Assert.Contains("load levelScene", Run("click playButtonSyle", "enter garageTarget garageCar1", "click raceButtonStyle"));
    }

    [Fact]
    public void GarageCounterStaysBetweenFirstAndSixthCar()
    {
        Run("click playButtonSyle", "enter garageTarget garageCar1");
        // Previous is hidden on the first car, and next is hidden on the sixth.
        Assert.DoesNotContain("previousButtonStyle", screen);
        for (int car = 2; car <= 6; car++)
            Run("click nextButtonStyle", "enter garageTarget garageCar" + (car - 1), "enter garageTarget garageCar" + car);
        Assert.DoesNotContain("nextButtonStyle", screen);
        Assert.Contains("previousButtonStyle", screen);
        Run("click raceButtonStyle");
        Assert.Equal(6, PlayerPrefs.GetInt("SelectedPlayerCar"));
        // Returning to the garage with car 6 saved must print no error and show garageCar6.
        Assert.DoesNotContain("error", Run("click backButtonStyle", "click playButtonSyle", "wait 1"));
        Assert.True(GameObject.Find("garageCar6").activeSelf);
    }

    [Fact]
    public void LevelScreenLocksAndUnlocks()
    {
        Run("click playButtonSyle", "click raceButtonStyle");
        Assert.Contains("DrawTexture lockLevelTexture 440,475,45,55", screen);
        // The trailing 3 picks the third level button; because it is locked, it shows the unlock
        // message instead of loading a level and hides the level buttons until crossButtonStyle
        // closes it.
        Run("click levelButtonsStyle 3");
        Assert.Contains("Label labelStyle 350,450,300,500 \"To Unlock:\\nCross Finish Line atleast 2nd in Level 2\"", screen);
        Assert.DoesNotContain("levelButtonsStyle", screen);
        Run("click crossButtonStyle");
        Assert.Contains("Button levelButtonsStyle", screen);
        Assert.Contains("load carGarageScene", Run("click backButtonStyle"));

        PlayerPrefs.SetInt("Level3Unlocked", 1);
        Run("click raceButtonStyle");
        // Unlocking level 3 removes its lock at x 635, while the next lock, at 825, stays.
        Assert.DoesNotContain("DrawTexture lockLevelTexture 635,475,45,55", screen);
        Assert.Contains("DrawTexture lockLevelTexture 825,475,45,55", screen);
        Assert.Contains("load loadingScene\nlog gamePlayScene 3\nload gamePlayScene 3", Run("click levelButtonsStyle 3"));
        // The chosen level is saved under LevelNumer and loaded through loadingScene.
        Assert.Equal(3, PlayerPrefs.GetInt("LevelNumer"));
    }

    [Fact]
    public void LoadingOpensTheSavedLevel()
    {
        Run("click playButtonSyle", "click raceButtonStyle");
        Assert.Contains("load loadingScene\nlog gamePlayScene 1\nload gamePlayScene 1", Run("click levelButtonsStyle"));
    }
}
