/*
 * Builds a results screen from values preset in GameManager and follows it over simulated seconds:
 * labels, award by position, scroll, the count-up of earnings, saving, and the buttons that leave
 * the screen.
 */
using UnityEngine;
using Xunit;

// Race results.
public class ResultsTests : SceneTest
{
    /// <summary>
    /// Starts from the kept scene objects, stores the race outcome in GameManager, wires every
    /// label and object the screen reads, and then runs one frame so the screen fills its labels
    /// before the caller asserts.
    /// </summary>
    private static StatsManager Results(int trackCash, int position, int track, int car)
    {
        Scenes.BuildKept();
        // Adding 100 to a fresh total of 0 gives a known balance, so the test can tell whether the
        // earnings have been saved yet.
        GameManager.I.SetTotalCash(100);
        GameManager.I.SetTrackCash(trackCash);
        GameManager.I.SetCarPosition(position);
        GameManager.I.SetGameTrack(track);
        GameManager.I.SetGameCar(car);
        StatsManager stats = new GameObject("StatsManager").AddComponent<StatsManager>();
        stats.postButton = new GameObject("PostButton");
        stats.trackCash = new GameObject("TrackCash").AddComponent<UILabel>();
        stats.carPosition = new GameObject("CarPosition").AddComponent<UILabel>();
        stats.awardCash = new GameObject("AwardCash").AddComponent<UILabel>();
        stats.totalCash = new GameObject("TotalCash").AddComponent<UILabel>();
        stats.tip = new GameObject("Tip").AddComponent<UILabel>();
        stats.levelPanels = new[] { new GameObject("Level1"), new GameObject("Level2"), new GameObject("Level3") };
        stats.cars = new[] { new GameObject("Cubara"), new GameObject("Pakas"), new GameObject("Atilog"), new GameObject("Paralo") };
        stats.scrollBar = new GameObject("ScrollBar").transform;
        Run(0.02f);
        return stats;
    }

    [Fact]
    public void ResultsScrollDownCountTheEarningsUpAndSaveThem()
    {
        StatsManager stats = Results(250, 2, 2, 3);
        Assert.Equal("Cash Collected: 250 $", stats.trackCash.text);
        Assert.Equal("Position Placed: 2nd", stats.carPosition.text);
        Assert.Equal("Cash Awarded: 500 $", stats.awardCash.text);
        // Track 2 shows the second level panel and car 3 shows the fourth car model; the post
        // button and the tip stay hidden while counting.
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(stats.levelPanels, p => p.activeSelf));
        Assert.Equal(new[] { false, false, false, true }, System.Array.ConvertAll(stats.cars, c => c.activeSelf));
        Assert.False(stats.postButton.activeSelf || stats.tip.gameObject.activeSelf);
        Assert.True(A_CLIPStats.I.VT.CheckPlayingAudio() && A_CLIPCountDown.I.VT.CheckPlayingAudio());

        float[] rows = new float[5];
        for (int i = 0; i < 5; i++)
        {
            rows[i] = stats.scrollBar.localPosition.y;
            Run(1f);
        }
        // The scroll bar's height is sampled once a second: 175, 131, 85, 42, -5.
        Assert.Equal(new[] { 175f, 131f, 85f, 42f, -5f }, rows);
        Assert.True(A_CLIPChord.I.VT.CheckPlayingAudio());
        // About five seconds in, the total is already counting but not yet saved, so the stored
        // cash is still 100.
        Assert.NotEqual("Total Earnings: 0 $", stats.totalCash.text);
        Assert.Equal(100, GameManager.I.GetTotalCash());

        Run(6f);
        Assert.Equal("Total Earnings: 750 $", stats.totalCash.text);
        // By about eleven seconds the total reads 250 + 500 = 750, and the stored cash is 100 +
        // 750 = 850.
        Assert.Equal(850, GameManager.I.GetTotalCash());
        Assert.True(stats.postButton.activeSelf);
        Assert.False(stats.tip.gameObject.activeSelf);
    }

    /// <summary>
    /// Awards are 1000, 500, 100 and 0 for first to fourth place; position 0 is shown as 4th with
    /// no award, and the tip replaces the post button for 4th place or no collected cash.
    /// </summary>
    [Theory]
    [InlineData(250, 1, "1st", 1000, false)]
    [InlineData(250, 3, "3rd", 100, false)]
    [InlineData(250, 4, "4th", 0, true)]
    [InlineData(250, 0, "4th", 0, false)]
    [InlineData(0, 1, "1st", 1000, true)]
    public void AwardsFollowThePositionAndTheTipShowsForFourthOrNoCash(int trackCash, int position, string placed, int award, bool tip)
    {
        StatsManager stats = Results(trackCash, position, 1, 0);
        Assert.Equal("Position Placed: " + placed, stats.carPosition.text);
        Assert.Equal("Cash Awarded: " + award + " $", stats.awardCash.text);
        Assert.True(stats.levelPanels[0].activeSelf && stats.cars[0].activeSelf);
        Run(12f);
        Assert.Equal("Total Earnings: " + (trackCash + award) + " $", stats.totalCash.text);
        Assert.Equal(tip, stats.tip.gameObject.activeSelf);
        Assert.Equal(!tip, stats.postButton.activeSelf);
    }

    [Fact]
    public void ButtonsLeaveForTheGarageTheScoresOrTheRace()
    {
        // Going to the garage resets the selected car to 0 and loads after about a second.
        Results(0, 1, 1, 2).OnSelectGarageLevel();
        Assert.Equal(0, GameManager.I.GetGameCar());
        Run(1.1f);
        Assert.Equal("Garage", Application.loadedLevelName);

        // Scores input loads one frame later; restarting reloads track 1's scene after about a
        // second.
        Results(0, 1, 1, 2).OnSelectScoresInput();
        Run(0.02f);
        Assert.Equal("ScoresInput", Application.loadedLevelName);

        Results(0, 1, 1, 2).OnSelectRestartRace();
        Run(1.1f);
        Assert.Equal("Urban_Scene_01", Application.loadedLevelName);
    }
}
