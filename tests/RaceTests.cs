/*
 * Plays level 1 races reached through the menus and checks the countdown, clock, controls, gears,
 * laps, place, wrong-way warning, enemy driving, pause and race end. Race saves the chosen car
 * before clicking into the level, and Car fetches that car's script by object name so wheel
 * torque, drag and gear can be read directly. The wait command advances time, while enter, roll
 * and turn act on named cars.
 */
using UnityEngine;
using Xunit;

public class RaceTests : PlayerTest
{
    // The level 1 race with the selected car, at its first frame.
    string Race(int car = 1)
    {
        // Set before the clicks so that the loaded scene spawns this car; PlayerCarControls relies
        // on it to get playerCar3 and no playerCar1.
        PlayerPrefs.SetInt("SelectedPlayerCar", car);
        return Run("click playButtonSyle", "click raceButtonStyle", "click levelButtonsStyle");
    }

    static PlayerCar_Script Car(int n = 1)
    {
        return Script<PlayerCar_Script>("playerCar" + n);
    }

    [Fact]
    public void CountdownThenClock()
    {
        Race();
        Assert.Contains("Label timerStyle 480,170,150,300 \"03\"", screen);
        Assert.Contains("Label timerStyle 850,77,270,300 \"00:00:00\"", screen);
        Run("wait 1");
        Assert.Contains("\"02\"", screen);
        Run("wait 1");
        Assert.Contains("\"01\"", screen);
        Run("wait 1");
        Assert.Contains("\"GO\"", screen);
        // Three seconds of countdown plus 1.5 after GO puts the clock at 00:01 and removes the GO
        // label.
        Run("wait 1.5");
        Assert.DoesNotContain("\"GO\"", screen);
        Assert.Contains("Label timerStyle 850,77,270,300 \"00:01:", screen);
    }

    [Fact]
    public void PlayerCarControls()
    {
        SoundController_Script.EVolume = 0; // as at launch; an earlier test's pause sets it
        Assert.Contains("play bgMusic_GamePlayClip at 0.01\nplay engineSound_Clip at 0.9", Race(3) + Run("wait 0.1"));
        Assert.Contains("playerCar3 at", Run("look"));
        Assert.DoesNotContain("playerCar1 at", Run("look"));
        PlayerCar_Script car = Car(3);
        // Only 0.1 seconds have passed, so the countdown still runs and pressing race or brake
        // leaves torque and drag at zero.
        Run("hold raceButtonStyle 0.5", "hold brakeButtonStyle 0.5");
        Assert.Equal(0f, car.FrontLeftWheel.motorTorque);
        Assert.Equal(0f, car.rigidbody.drag);

        // By 3.6 seconds the countdown is over: race gives each front wheel 600 / 2.66, about
        // 225.56, reverse gives its negative, and brake sets drag to 4.
        Run("wait 3.5", "hold raceButtonStyle 0.5");
        Assert.Equal(600 / 2.66f, car.FrontLeftWheel.motorTorque, 2);
        Assert.Equal(600 / 2.66f, car.FrontRightWheel.motorTorque, 2);
        Run("hold reverseButtonStyle 0.5");
        Assert.Equal(-600 / 2.66f, car.FrontRightWheel.motorTorque, 2);
        Run("hold brakeButtonStyle 0.5");
        Assert.Equal(4f, car.rigidbody.drag);
        Run("axis Horizontal -0.5");
        Assert.Equal(-5f, car.FrontLeftWheel.steerAngle);
        Run("roll playerCar3 1500 25");
        Assert.Contains("Label speedTextStyle 60,72,30,10 \"30\"", screen);
        Assert.Equal(1, car.CurrentGear);

        // Reset puts the car back at the last checkpoint it entered, with that checkpoint's
        // position and heading.
        Run("enter checkPoint08 playerCar3", "click resetButtonStyle");
        Assert.Contains("playerCar3 at (-64.28, 0, 76.6) facing 50", Run("look"));
        Run("enter checkPoint02 playerCar3", "click resetButtonStyle");
        Assert.Contains("playerCar3 at (98.48, 0, 17.36) facing 170", Run("look"));
        Assert.Contains("Main Camera at (95.7, 6, 33.12) facing 170", Run("look"));
        // The camera button cycles three views: the main camera behind the car, the main camera
        // higher and farther back, then frontCamera on with the main camera off, and back to the
        // first.
        Run("click cameraButtontStyle");
        Assert.Contains("Main Camera at (93.27, 8, 46.91)", Run("look"));
        Run("click cameraButtontStyle");
        Assert.Contains("frontCamera at (0, 0, 0) facing 0 (camera on)", Run("look"));
        Assert.Contains("facing 170 (camera off)", Run("look"));
        Run("click cameraButtontStyle");
        Assert.Contains("Main Camera at (95.7, 6, 33.12) facing 170 (camera on)", Run("look"));
        Assert.Contains("frontCamera at (0, 0, 0) facing 0 (camera off)", Run("look"));
    }

    [Fact]
    public void GearsShiftUpAndDownToTheGearThatFits()
    {
        Race();
        Run("wait 0.1", "roll playerCar1 2500 0");
        Assert.Equal(3, Car().CurrentGear);
        Run("roll playerCar1 300 0");
        Assert.Equal(3, Car().CurrentGear);
        Run("roll playerCar1 500 0");
        Assert.Equal(0, Car().CurrentGear);
    }

    [Fact]
    public void LapsPlaceAndWrongWay()
    {
        Race();
        // Enemy_AICar02 at checkpoint 2 leads the player at checkpoint 1, so the place label reads
        // 2/6; reaching checkpoint 3 passes it and saves position 1.
        Run("wait 4", "enter checkPoint02 Enemy_AICar01", "enter checkPoint01 playerCar1");
        Assert.Contains("Label randomTextStyle 40,130,60,30 \"2/6\"", screen);
        Run("enter checkPoint03 playerCar1");
        Assert.Contains("\"1/6\"", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerPosition"));
        Run("enter FinishLine playerCar1");
        Assert.Contains("Label randomTextStyle 890,130,60,30 \"1/2\"", screen);

        Run("turn playerCar1 310");
        Assert.Contains("Label randomTextStyle 380,160,300,50 \"Wrong Way\"", screen);
        Run("turn playerCar1 170");
        Assert.DoesNotContain("Wrong Way", screen);
    }

    [Fact]
    public void PlaceRankingAndTies()
    {
        Race();
        Run("wait 4");
        // Enemies 1 to 4 reach checkpoints 2, 4, 6 and 8; for n = 4 the name is checkPoint08.
        for (int n = 1; n <= 4; n++)
            Run("enter checkPoint0" + 2 * n + " Enemy_AICar0" + n);
        // The player reaches checkpoint 1 after Enemy_AICar05 and ranks sixth, so a tie goes to
        // the car that arrived first; the same holds at checkpoint 4, where the player stays 4/6
        // behind Enemy_AICar02.
        Run("enter checkPoint01 Enemy_AICar05", "enter checkPoint01 playerCar1");
        Assert.Equal(6, PlayerPrefs.GetInt("PlayerPosition"));
        Run("enter checkPoint03 playerCar1");
        Assert.Contains("\"4/6\"", screen);
        Run("enter checkPoint04 playerCar1");
        Assert.Contains("\"4/6\"", screen);
        Run("enter checkPoint07 playerCar1");
        Assert.Contains("\"2/6\"", screen);

        // A lap outranks any checkpoint of the lap before.
        Run("enter FinishLine Enemy_AICar05");
        Assert.Contains("\"3/6\"", screen);
        Assert.Equal(3, PlayerPrefs.GetInt("PlayerPosition"));
        Assert.Equal(1, carsController_Script.enemy5_lapCount);
    }

    [Fact]
    public void EnemiesDriveFromGoAndNotWhilePaused()
    {
        Race();
        // At two seconds the countdown still runs, so Enemy_AICar02 is still at its start.
        Assert.Contains("Enemy_AICar02 at (0, 0, 100)", Run("wait 2", "look"));
        Run("wait 2.5", "key Escape");
        string moved = Run("look");
        Assert.DoesNotContain("Enemy_AICar02 at (0, 0, 100)", moved);
        Run("wait 1");
        // Only the text before the first screen header is compared, so the positions that look
        // prints must not change while paused.
        Assert.Equal(moved.Split("\n[")[0], Run("look").Split("\n[")[0]);
        // On past checkpoint 1, toward checkpoint 2.
        Run("key Escape", "wait 2");
        Vector3 position = GameObject.Find("Enemy_AICar05").transform.position;
        Assert.True(position.x > 64.28f && position.z < 76.6f);
    }

    [Fact]
    public void PauseStopsTheRaceAndEachExitRestartsIt()
    {
        Race();
        Run("wait 5", "click pauseButtonStyle");
        Assert.Equal(0f, AudioListener.volume);
        // The line just after the scene header is taken as the clock and must stay unchanged while
        // paused.
        string clock = screen.Split('\n')[1];
        Run("wait 1");
        Assert.Contains(clock, screen);
        Assert.Contains("Button resumeButtonSyle", screen);
        Run("click resumeButtonSyle", "wait 1");
        Assert.DoesNotContain(clock, screen);
        Assert.Equal(1f, AudioListener.volume);

        Run("key Escape");
        clock = screen.Split('\n')[1];
        Run("wait 1");
        Assert.Contains(clock, screen);
        Run("key Escape", "wait 1");
        Assert.DoesNotContain(clock, screen);

        Run("click pauseButtonStyle");
        // Replay reloads level 1 through loadingScene, and the countdown starts again at 03.
        Assert.Contains("load loadingScene\nlog gamePlayScene 1\nload gamePlayScene 1", Run("click replayGamesButtonSyle"));
        Assert.Contains("\"03\"", screen);
        Run("wait 1");
        Assert.Contains("\"02\"", screen);

        Run("click pauseButtonStyle");
        Assert.Contains("load mainMenuScene\nstop bgMusic_GamePlayClip\nplay bgMusic_MenuClip", Run("click mainMenuButtonSyle"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ThirdCrossingOfTheFinishLineEndsTheRace()
    {
        Race();
        // Two crossings fill the lap label at 2/2, and only the third loads gameOverScene.
        Run("wait 4", "enter FinishLine playerCar1", "enter FinishLine playerCar1");
        Assert.Contains("\"2/2\"", screen);
        Assert.Contains("load gameOverScene", Run("enter FinishLine playerCar1"));
    }
}
