/*
 * Checks which level each loader names and after what delay, measured in simulated 0.02-second
 * frames. It also checks which objects survive a load, the track lock, logo skipping, interstitial
 * requests, and the progress bar of each preloader type.
 */
using System;
using UnityEngine;
using Xunit;

// Scene flow and loading screens.
public class SceneFlowTests : SceneTest
{
    [Fact]
    public void GarageLoadsASecondLaterAndOnlyTheKeptObjectsSurvive()
    {
        Scenes.BuildKept();
        GameObject sceneObject = new GameObject("Scenery");
        GameManager.I.LoadGarage();
        Run(0.9f);
        // No level has been loaded yet at 0.9 seconds, so the loaded level name is still empty.
        Assert.Equal("", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("Garage", Application.loadedLevelName);
        // The plain scene object reads as destroyed, while the kept managers and the menu clip
        // survive the load.
        Assert.False(sceneObject);
        Assert.True(GameManager.I && AudioManager.I && UIManager.I && A_CLIPMenu.I);
    }

    [Theory]
    [InlineData("LoadMenu", 0.5f, "Menu")]
    [InlineData("LoadTrackSelect", 1f, "TrackSelect")]
    [InlineData("LoadLeaderBoard", 1f, "ScoresTable")]
    [InlineData("LoadStore", 1f, "Store")]
    public void EachLoadNamesItsLevelAfterItsWait(string load, float wait, string level)
    {
        GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
        // SendMessage calls the loader by its method name, so a single theory covers all four
        // loaders.
        game.gameObject.SendMessage(load);
        // Each level is checked 0.1 seconds before and after its wait, 0.5 seconds for the menu
        // and 1 second for the others.
        Run(wait - 0.1f);
        Assert.Equal("", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal(level, Application.loadedLevelName);
    }

    [Theory]
    [InlineData(1, false, "Urban_Scene_01")]
    [InlineData(2, false, "")]
    [InlineData(2, true, "Urban_Scene_02")]
    [InlineData(3, false, "")]
    [InlineData(3, true, "Urban_Scene_03")]
    public void RaceLoadsTrackOneAndOnlyUnlockedOthers(int track, bool unlocked, string level)
    {
        GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
        game.SetGameTrack(track);
        if (unlocked) game.SetTrackUnlocked(track);
        game.LoadRace();
        // A locked track 2 or 3 loads nothing, even after 1.2 seconds; track 1 loads without being
        // unlocked.
        Run(1.2f);
        Assert.Equal(level, Application.loadedLevelName);
    }

    [Fact]
    public void LogosAreSkippedToTheMenuAndTheLoaderLoadsLoad()
    {
        LogoManager logos = new GameObject("LogoManager").AddComponent<LogoManager>();
        // With skipLogos left as it is, the menu loads after one frame.
        Run(0.02f);
        Assert.Equal("Menu", Application.loadedLevelName);

        logos = new GameObject("LogoManager").AddComponent<LogoManager>();
        logos.skipLogos = false;
        Run(0.1f);
        // Menu is left over from the first load, and the LogoManager stays alive until
        // OnLoadLoader loads Load a frame later.
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.True(logos);
        logos.OnLoadLoader();
        Run(0.02f);
        Assert.Equal("Load", Application.loadedLevelName);
    }

    [Fact]
    public void PlayButtonLoadsTheGarageASecondLater()
    {
        new GameObject("MainMenuWindow").AddComponent<MainMenuWindow>().OnClickPlayButton();
        Run(0.9f);
        Assert.Equal("", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void LoadSceneRequestsAnInterstitialThenLoadsLoad()
    {
        new GameObject("LoadLoadScene").AddComponent<LoadLoadScene>();
        Run(1.1f);
        Assert.Equal(1, AdManager.Instance.interstitialsRequested);
        // The interstitial is requested within 1.1 seconds, but Load only follows by 5.1 seconds.
        Assert.Equal("", Application.loadedLevelName);
        Run(4f);
        Assert.Equal("Load", Application.loadedLevelName);
    }

    [Fact]
    public void MobilePreLoaderClimbsAfterTwoSecondsToAHundredAndLoadsTheMenu()
    {
        PreLoader loader = PreLoader(global::PreLoader.DeviceType.Mobile);
        Run(1.9f);
        Assert.Equal(0f, loader.progressBar.value);
        // The mobile bar holds at 0 until about two seconds, then climbs; the label shows the
        // value times 100, rounded, with " %".
        Run(2f);
        float climbing = loader.progressBar.value;
        Assert.InRange(climbing, 0.0001f, 0.99f);
        Assert.Equal(Math.Round(climbing * 100) + " %", loader.progressPercent.text);
        // The loop gives the climb up to sixty more seconds to reach the menu and stops once the
        // menu loads.
        for (int i = 0; i < 60 && Application.loadedLevelName != "Menu"; i++) Run(1f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void WebPreLoaderShowsTheStreamProgressAndLoadsTheMenu()
    {
        PreLoader loader = PreLoader(global::PreLoader.DeviceType.Web);
        Run(0.1f);
        // The web preloader shows the full stream at once, with the percent label lacking " %",
        // and reaches the menu by 0.6 seconds.
        Assert.Equal("100", loader.progressPercent.text);
        Assert.Equal(1f, loader.progressBar.value);
        Run(0.5f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    /// <summary>
    /// In expressions inside this class, the bare name PreLoader finds this helper method, so
    /// callers use global:: to reach the type's DeviceType.
    /// </summary>
    private static PreLoader PreLoader(PreLoader.DeviceType device)
    {
        PreLoader loader = new GameObject("PreLoader").AddComponent<PreLoader>();
        loader.CurrentBuildDevice = device;
        loader.progressBar = new GameObject("Bar").AddComponent<UISlider>();
        loader.progressPercent = new GameObject("Percent").AddComponent<UILabel>();
        return loader;
    }
}
