/*
 * Plays scripted UI clicks, trigger entries and waits through Run, then checks the race-results
 * screen, the saved unlock flags and the static timers on Timer_Script. Finish starts a level-one
 * race from the menus and ends it with the player's three finish-line crossings. Assertions read
 * the screen field as drawn labels, one per line, along with PlayerPrefs values. Both hold
 * whatever the latest commands left, so each assertion depends on the commands issued just before
 * it.
 */
using UnityEngine;
using Xunit;

public class ResultsTests : PlayerTest
{
    // Races the level from the level screen: the first enemies finish ahead of the player, the
    // others move as given, then the player crosses the finish line three times, ending the race.
    string Finish(int level, int ahead, params string[] enemyMoves)
    {
        Run("click playButtonSyle", "click raceButtonStyle", "click levelButtonsStyle " + level, "wait 4");
        // The car name is built as "Enemy_AICar0" plus n, so ahead 5 drives Enemy_AICar01 through
        // Enemy_AICar05; each gets three finish-line entries and then checkPoint02.
        for (int n = 1; n <= ahead; n++)
            Run("enter FinishLine Enemy_AICar0" + n, "enter FinishLine Enemy_AICar0" + n, "enter FinishLine Enemy_AICar0" + n, "enter checkPoint02 Enemy_AICar0" + n);
        Run(enemyMoves);
        // Only the output of the player's laps is returned, so text produced by the enemy moves is
        // not part of the result.
        return Run("enter checkPoint01 playerCar1", "enter FinishLine playerCar1", "enter FinishLine playerCar1", "enter FinishLine playerCar1");
    }

    [Fact]
    public void ResultsRowsInAscendingTime()
    {
        // Enemy 2 completes its laps while enemy 4 only reaches checkPoint05, so the board mixes
        // finished and unfinished cars.
        string results = Finish(1, 0, "enter FinishLine Enemy_AICar02", "enter FinishLine Enemy_AICar02", "enter FinishLine Enemy_AICar02", "enter checkPoint05 Enemy_AICar04", "wait 1");
        Assert.DoesNotContain("error", results);
        float enemy = Timer_Script.enemy2_Timer, player = Timer_Script.player_Timer;
        Assert.True(enemy > 1 && enemy < player);
        string[] rows = screen.Split('\n');
        // Rows 4 to 6 carry names, expected as Jimy, You and John from top to bottom.
        Assert.Contains("Label labelsSyle 465,370,400,400 \"Jimy\"", rows[4]);
        Assert.Contains("Label labelsSyle 465,413,200,200 \"You\"", rows[5]);
        Assert.Contains("Label labelsSyle 465,455,200,200 \"John\"", rows[6]);
        Assert.Contains("Label labelsSyle 655,370,400,400 \"" + Timer_Script.setTimeFormatforDisplay(enemy) + "\"", rows[10]);
        Assert.Contains("Label labelsSyle 655,412,200,200 \"" + Timer_Script.setTimeFormatforDisplay(player) + "\"", rows[11]);
        // Cars that never finished are expected at the player's time plus 1059 and plus 1064.
        Assert.Contains("Label labelsSyle 655,455,200,200 \"" + Timer_Script.setTimeFormatforDisplay(player + 1059) + "\"", rows[12]);
        Assert.Contains("Label labelsSyle 655,498,200,200 \"" + Timer_Script.setTimeFormatforDisplay(player + 1064) + "\"", rows[13]);
        // The last row must hold three two-digit groups separated by colons.
        Assert.Matches("\"\\d\\d:\\d\\d:\\d\\d\"", rows[15]);
    }

    [Fact]
    public void AnEnemyThatFinishedFirstKeepsItsTime()
    {
        Finish(1, 5, "wait 1");
        // All five enemies finished before the one-second wait, so enemy 5's time stays more than
        // 0.9 below the player's.
        Assert.True(Timer_Script.enemy5_Timer > 1 && Timer_Script.enemy5_Timer < Timer_Script.player_Timer - 0.9f);
    }

    [Fact]
    public void ThirdPlaceInLevelOneUnlocksLevelTwoWithItsBanner()
    {
        Finish(1, 2);
        // Two enemies finished first, so the player is saved as third.
        Assert.Equal(3, PlayerPrefs.GetInt("PlayerPosition"));
        Assert.Contains("Label labelsSyle 370,690,400,400 \"Level 2 Unlocked\"", screen);

        Run("click mainMenuButtonSyle", "click playButtonSyle", "click raceButtonStyle");
        // After unlocking, the lock texture is no longer drawn at the level-two button.
        Assert.DoesNotContain("DrawTexture lockLevelTexture 440,475,45,55", screen);
        Assert.Contains("load gamePlayScene 2", Run("click levelButtonsStyle 2"));
        Run("wait 4", "enter checkPoint01 playerCar1", "enter FinishLine playerCar1", "enter FinishLine playerCar1", "enter FinishLine playerCar1");
        Assert.DoesNotContain("Level 2 Unlocked", screen);
    }

    [Fact]
    public void UnlockThresholdsPerLevel()
    {
        Finish(1, 3);
        Assert.Equal(4, PlayerPrefs.GetInt("PlayerPosition"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level2Unlocked"));
        Assert.DoesNotContain("Unlocked", screen);

        // Each row is level, position, next level and expected flag: third place in level two
        // leaves Level3Unlocked at 0, while second place sets it to 1.
        int[,] cases = { { 2, 3, 3, 0 }, { 2, 2, 3, 1 }, { 3, 2, 4, 0 }, { 3, 1, 4, 1 } };
        for (int i = 0; i < cases.GetLength(0); i++)
        {
            PlayerPrefs.SetInt("LevelNumer", cases[i, 0]);
            PlayerPrefs.SetInt("PlayerPosition", cases[i, 1]);
            Run("load gameOverScene");
            Assert.Equal(cases[i, 3], PlayerPrefs.GetInt("Level" + cases[i, 2] + "Unlocked"));
        }
    }

    [Fact]
    public void RestartRacesTheSameLevelAgainWithFreshTimes()
    {
        Finish(1, 1);
        float first = Timer_Script.enemy1_Timer;
        // Restart passes through the loading scene before reloading level 1.
        Assert.Contains("load loadingScene\nlog gamePlayScene 1\nload gamePlayScene 1", Run("click restartButtonSyle"));
        Assert.Contains("\"03\"", screen);
        Run("wait 5", "enter FinishLine playerCar1", "enter FinishLine playerCar1", "enter FinishLine playerCar1");
        Assert.NotEqual(first, Timer_Script.enemy1_Timer);
        Assert.Equal(Timer_Script.player_Timer + 1064, Timer_Script.enemy1_Timer);
        Assert.Contains("load mainMenuScene\nstop bgMusic_GamePlayClip\nplay bgMusic_MenuClip", Run("click mainMenuButtonSyle"));
    }

    [Fact]
    public void EqualTimesAreShownWithoutFailing()
    {
        string results = Finish(1, 0, "enter checkPoint03 Enemy_AICar01", "enter checkPoint03 Enemy_AICar02");
        Assert.DoesNotContain("error", results + Run("wait 1"));
        // Both enemies stopped at the same checkpoint, so their times tie and both rows show Jimy.
        Assert.Equal(Timer_Script.enemy1_Timer, Timer_Script.enemy2_Timer);
        Assert.Contains("Label labelsSyle 465,413,200,200 \"Jimy\"", screen);
        Assert.Contains("Label labelsSyle 465,455,200,200 \"Jimy\"", screen);
    }
}
