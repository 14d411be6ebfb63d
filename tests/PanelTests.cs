/*
 * Tests for UI panels. Panels come from Panel<T>, and each exposes a PT container whose alpha is
 * faded. UIManager.I can remember containers and return to them with GoBack. Other tests cover
 * fade timing, message and level text, the best-streak pulse, and the rate-us and support close
 * buttons.
 */
using UnityEngine;
using Xunit;

// Panels and HUD.
public class PanelTests : SceneTest
{
    /// <summary>
    /// Returns the panel's UIWidget, whose enabled flag tracks whether the panel is shown.
    /// </summary>
    private static UIWidget Widget(Component panel) { return panel.GetComponent<UIWidget>(); }

    [Fact]
    public void PanelsFadeOutAndInAndGoBackToTheLastSavedGroup()
    {
        Scenes.BuildKept();
        C_HUDMessages messages = Panel<C_HUDMessages>("Messages");
        new GameObject("Text").transform.parent = messages.transform;
        messages.transform.GetChild(0).gameObject.AddComponent<UILabel>();
        C_HUDShowLevel level = Panel<C_HUDShowLevel>("ShowLevel");
        level.childGameLevelDigits = new GameObject("Digits").AddComponent<UILabel>();
        Run(0.02f);

        // Saves the messages panel to return to, then fades it out. Alpha is partway at 0.06 s; by
        // 0.12 s the panel is hidden and its widget disabled.
        UIManager.I.ContainersToGoBackToLater(messages.PT);
        UIManager.I.FadeOutContainers(messages.PT);
        Run(0.06f);
        Assert.InRange(messages.PT.Alpha, 0.1f, 0.9f);
        Run(0.06f);
        Assert.False(messages.PT.IsVisible || Widget(messages).enabled);

        // GoBack brings messages back to 1, leaves the level panel at 0 and empties the history. A
        // second GoBack with nothing saved leaves messages at 1.
        UIManager.I.GoBack();
        Run(0.12f);
        Assert.Equal(new[] { 1f, 0f }, new[] { messages.PT.Alpha, level.PT.Alpha });
        Assert.True(Widget(messages).enabled);
        Assert.Empty(UIManager.I.LastWindows);
        UIManager.I.GoBack();
        Run(0.12f);
        Assert.Equal(1f, messages.PT.Alpha);

        messages.SetMessageText("Ready");
        level.SetGameLevel(12);
        Assert.Equal("Ready", messages.GetComponentInChildren<UILabel>().text);
        Assert.Equal("12", level.childGameLevelDigits.text);
    }

    [Fact]
    public void FadesTakeTheirTimeStartFromTheAlphaTheyHaveAndSetAlphaStopsThem()
    {
        C_HUDTitleLogo logo = Panel<C_HUDTitleLogo>("TitleLogo");
        logo.PT.SetAlpha(0.5f);
        // Fading from 0.5 over 1 s gives 0.25 halfway, showing a linear fade from the current
        // alpha. SetAlpha(0.8) then stops it, so the alpha holds at 0.8.
        logo.PT.FadeContainerOutWithTime(1f);
        Run(0.5f);
        Assert.Equal(0.25f, logo.PT.Alpha, 3);
        logo.PT.SetAlpha(0.8f);
        Run(1f);
        Assert.Equal(0.8f, logo.PT.Alpha);

        C_HUDDeathScreen death = Panel<C_HUDDeathScreen>("DeathScreen");
        death.PT.FadeContainerToAlpha(0f, 0.2f);
        Run(0.22f);
        // Fading to 0 disables the widget. FadeContainerOutIn sets alpha to 0 and enables the
        // widget at once, then reaches 1 within 0.12 s.
        Assert.False(Widget(death).enabled);
        death.PT.FadeContainerOutIn();
        Assert.Equal(0f, death.PT.Alpha);
        Assert.True(Widget(death).enabled);
        Run(0.12f);
        Assert.Equal(1f, death.PT.Alpha);
    }

    [Fact]
    public void BestStreakShowsTheSavedStreakAndItsAnimationPlaysWithItsSoundThenRestoresTheScale()
    {
        Scenes.BuildKept();
        // Streak 4 is saved first. The object is configured while inactive and then activated, so
        // its start sees the digit label.
        Panel<C_HUDLevels>("Levels").SetGameBestStreak(4);
        GameObject go = new GameObject("BestStreak");
        go.SetActive(false);
        go.AddComponent<UIWidget>();
        Animation animation = go.AddComponent<Animation>();
        animation.clip = new AnimationClip { name = "pulse", length = 0.5f };
        animation.AddClip(animation.clip, "pulse");
        C_HUDShowBestStreak streak = go.AddComponent<C_HUDShowBestStreak>();
        streak.gameStreakDigit = new GameObject("Digit").AddComponent<UILabel>();
        go.SetActive(true);
        Run(0.02f);
        Assert.Equal("4", streak.gameStreakDigit.text);
        // Start must not log a best-streak error.
        Assert.DoesNotContain("Best Streak", Log.ToString());

        streak.SetGameBestStreak(9);
        Assert.Equal("9", streak.gameStreakDigit.text);
        streak.TriggerButtonAnimation();
        streak.transform.localScale = Vector3.one;
        // The pulse clip is 0.5 s long. Scale is 1 while it plays at 0.3 s and 0.8 after it ends
        // at 0.6 s.
        Run(0.3f);
        Assert.True(animation.isPlaying && A_CLIPBestLevel.I.VT.CheckPlayingAudio());
        Assert.Equal(1f, streak.transform.localScale.x);
        Run(0.3f);
        Assert.Equal(0.8f, streak.transform.localScale.x);
    }

    [Fact]
    public void RateUsOpensItsAddressAndItAndSupportCloseTheirPanels()
    {
        Scenes.BuildKept();
        C_HUDRateUs rateUs = Panel<C_HUDRateUs>("RateUs");
        C_HUDSupport support = Panel<C_HUDSupport>("Support");
        rateUs.ClickedRateUs();
        // Clicking rate us is checked through the logged OpenURL call.
        Assert.Contains("OpenURL http://www.sample-studio.example", Log.ToString());
        rateUs.OnClickedClose();
        support.OnClickClose();
        // Both close handlers fade their panels to 0 within 0.12 s.
        Run(0.12f);
        Assert.Equal(new[] { 0f, 0f }, new[] { rateUs.PT.Alpha, support.PT.Alpha });
    }
}
