/*
 * Checks the main menu through typed commands and printed text: start-up music and screen, the
 * store and share links, the sound toggle saved under "chup", and the Escape exit dialog. Each Run
 * returns what was printed and leaves the last printed screen in screen.
 */
using UnityEngine;
using Xunit;

public class MenuTests : PlayerTest
{
    [Fact]
    public void StartUpPlaysMenuMusicAtDefaultVolumeAndOpensMenu()
    {
        Assert.Contains("play bgMusic_MenuClip at 0.01\nload mainMenuScene", Run());
        Assert.StartsWith("[mainMenuScene]", screen);
        Assert.Contains("Button playButtonSyle", screen);
        Assert.Contains("play buttonSound_Clip at 0.9", Run("click moreGamesButtonSyle"));
    }

    [Fact]
    public void MainMenuButtons()
    {
        Assert.Contains("open https://play.google.com/store/apps/developer?id=example+studio", Run("click moreGamesButtonSyle"));
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.examplestudio.formula.extreme.racing", Run("click likeButtonSyle"));
        Assert.Contains("share Lets Drive Formula Car https://play.google.com/store/apps/details?id=com.examplestudio.formula.extreme.racing", Run("click shareButtonSyle"));

        // The toggle mutes the listener, stores 1 and then shows soundoff, and the second click
        // undoes all three.
        Run("click soundon");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("chup"));
        Assert.Contains("Button soundoff", screen);
        Run("click soundoff");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("chup"));

        Run("key Escape");
        Assert.Contains("Button yesButtonSyle", screen);
        Assert.DoesNotContain("playButtonSyle", screen);
        Run("click noButtonSyle");
        Assert.Contains("Button playButtonSyle", screen);
        Run("key Escape");
        // player.Run is called directly because its result is the check: confirming exit makes it
        // return false.
        Assert.False(player.Run("click yesButtonSyle"));
    }
}
