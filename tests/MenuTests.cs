/*
 * Tests for the main menu. Menu builds the menu scene and returns the MenuManager on its first
 * object. The tests check the banner and music swap, the buttons that load other levels after a
 * delay, and that deleting game data restores the defaults.
 */
using UnityEngine;
using Xunit;

// The main menu.
public class MenuTests : SceneTest
{
    private static MenuManager Menu()
    {
        Scenes.Build("Menu");
        return Scenes.Current[0].GetComponent<MenuManager>();
    }

    [Fact]
    public void MenuPutsUpTheBannerSwapsTheMusicAndItsGarageButtonLoadsTheGarage()
    {
        Scenes.BuildKept();
        // Stats music is fading in beforehand, so the test shows the menu stops it while menu
        // music plays.
        A_CLIPStats.I.VT.FadeAudioIn();
        MenuManager menu = Menu();
        Run(0.2f);
        Assert.True(AdManager.Instance.bannerShown);
        Assert.True(A_CLIPMenu.I.VT.CheckPlayingAudio());
        Assert.False(A_CLIPStats.I.VT.CheckPlayingAudio());

        menu.OnSelectGarage();
        Assert.True(A_CLIPButton.I.VT.CheckPlayingAudio());
        Run(1.1f);
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void NoAdsTakesTheBannerDownAndPlayingMenuMusicIsNotFadedAgain()
    {
        Scenes.BuildKept();
        Menu();
        Run(0.2f);
        // A second menu built after ads are removed hides the banner. It also leaves the menu
        // music's volume tween disabled, since that music is already playing.
        GameManager.I.SetRemoveAds(true);
        Menu();
        Run(0.02f);
        Assert.False(AdManager.Instance.bannerShown);
        Assert.False(A_CLIPMenu.I.GetComponent<TweenVolume>().enabled);
    }

    [Fact]
    public void CreditsPlayTheButtonSoundAndTheLeaderBoardLoadsTheScores()
    {
        Scenes.BuildKept();
        MenuManager menu = Menu();
        menu.OnOpenCloseCredits();
        Assert.True(A_CLIPButton.I.VT.CheckPlayingAudio());
        menu.OnSelectLeaderBoard();
        Run(1.1f);
        Assert.Equal("ScoresTable", Application.loadedLevelName);
    }

    [Fact]
    public void DeleteGameDataClearsEverySavedValueAndWritesTheDefaultsBack()
    {
        Scenes.BuildKept();
        GameManager.I.SetTotalCash(5000);
        GameManager.I.SetCarUnlocked(2);
        // A raw saved key. After the delete it reads 0, the default GetInt returns for a missing
        // key.
        PlayerPrefs.SetInt("level3score", 2);
        Menu().DeleteGameData();
        Assert.Equal(0, GameManager.I.GetTotalCash());
        Assert.True(GameManager.I.GetCarUnlocked(0));
        Assert.False(GameManager.I.GetCarUnlocked(2));
        Assert.Equal(0, PlayerPrefs.GetInt("level3score"));
    }
}
