/*
 * Tests for the level-select panel. Levels builds a C_HUDLevels panel with two tabs, two disabled
 * toggles and three level buttons, each with four child sprites. Tests check which buttons show
 * locks and how many rating sprites are active, both on a first run and after saving and
 * rebuilding. They also check that the main-menu and game-over panels fade out while this one
 * fades in.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Level select.
public class LevelSelectTests : SceneTest
{
    private static C_HUDLevels Levels()
    {
        C_HUDLevels levels = Panel<C_HUDLevels>("Levels");
        Transform first = Child(levels.transform, "Tab-1").AddComponent<TabContents>().transform;
        Transform second = Child(levels.transform, "Tab-2").AddComponent<TabContents>().transform;
        foreach (string toggle in new[] { "Toggle-1", "Toggle-2" }) Child(levels.transform, toggle).AddComponent<UIToggle>().enabled = false;
        // Button 2 is created first and placed on the second tab. The later check that
        // levelButtons read Button-0, 1, 2 therefore shows they are ordered by number, not by
        // creation.
        foreach (int level in new[] { 2, 0, 1 })
        {
            GameObject button = Child(level == 2 ? second : first, "Button-" + level);
            button.AddComponent<UIButton>();
            button.AddComponent<LevelButton>();
            foreach (string sprite in new[] { "Sprite", "Sprite-1", "Sprite-2", "Sprite-3" }) Child(button.transform, sprite).AddComponent<UISprite>();
        }
        return levels;
    }

    private static GameObject Child(Transform parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent;
        return child;
    }

    /// <summary>
    /// Gives, for each button in levelButtons order, whether its lock sprite is active.
    /// </summary>
    private static bool[] Locks(C_HUDLevels levels) { return levels.levelButtons.Select(b => b.GetComponent<LevelButton>().lockSprite.activeSelf).ToArray(); }

    /// <summary>
    /// Counts the active rating sprites on one button.
    /// </summary>
    private static int Stars(C_HUDLevels levels, int level) { return levels.levelButtons[level].GetComponent<LevelButton>().levelRateSprites.Count(s => s.activeSelf); }

    [Fact]
    public void FirstRunSavesTheDefaultsShowsTheLocksThenTheFirstTab()
    {
        C_HUDLevels levels = Levels();
        Run(0.1f);
        Assert.Equal(new[] { "Button-0", "Button-1", "Button-2" }, levels.levelButtons.Select(b => b.name));
        // Defaults: level 0 is open, levels 1 and 2 are locked, level 2 reads rating 3, the best
        // streak is 0 and the counter is 3.
        Assert.Equal(new[] { false, true, true }, Locks(levels));
        Assert.Equal(3, levels.GetGameLevelRating(2));
        Assert.Equal(0, levels.GetGameBestStreak());
        Assert.Equal(3, levels.maxLevelCounter);
        // Only the first tab is active, and both toggles are enabled after start.
        Assert.Equal(new[] { true, false }, new[] { levels.transform.GetChild(0).gameObject.activeSelf, levels.transform.GetChild(1).gameObject.activeSelf });
        Assert.All(levels.GetComponentsInChildren<UIToggle>(), t => Assert.True(t.enabled));
    }

    [Fact]
    public void ALaterRunKeepsWhatWasSavedAndTheGroupsRedraw()
    {
        C_HUDLevels levels = Levels();
        Run(0.1f);
        levels.SetGameLevelUnLocked(2);
        levels.SetGameLevelRating(1, 1);
        levels.SetGameBestStreak(7);
        // Destroying and rebuilding the panel shows which values survive through saved data.
        Object.Destroy(levels.gameObject);
        Run(0.02f);

        levels = Levels();
        Run(0.1f);
        Assert.Equal(new[] { false, true, false }, Locks(levels));
        Assert.Equal(7, levels.GetGameBestStreak());
        // The saved rating 1 for level 1 still shows 3 stars until SetLevelGroupRateState redraws
        // it.
        Assert.Equal(3, Stars(levels, 1));
        levels.SetLevelGroupRateState();
        Assert.Equal(1, Stars(levels, 1));
        // Unlocking level 1 and redrawing the lock state opens all three levels.
        levels.SetGameLevelUnLocked(1);
        levels.SetLevelGroupLockState();
        Assert.Equal(new[] { false, false, false }, Locks(levels));
    }

    [Fact]
    public void PlayAndGameOverFadeTheirPanelOutAndTheLevelsInWithTheButtonSound()
    {
        Scenes.BuildKept();
        C_HUDLevels levels = Levels();
        C_HUDMainMenu menu = Panel<C_HUDMainMenu>("MainMenu");
        C_HUDGameOver gameOver = Panel<C_HUDGameOver>("GameOver");
        // The levels panel starts hidden so the fade-in can be seen.
        levels.PT.SetAlpha(0f);
        Run(0.1f);
        levels.SetGameLevelRating(0, 2);
        menu.OnPressPlay();
        Run(0.12f);
        // Pressing play fades the levels panel to 1 and the menu to 0 within 0.12 s, showing level
        // 0's 2 stars and playing the button sound.
        Assert.Equal(new[] { 1f, 0f }, new[] { levels.PT.Alpha, menu.PT.Alpha });
        Assert.Equal(2, Stars(levels, 0));
        Assert.True(A_CLIPButton.I.VT.CheckPlayingAudio());

        levels.PT.SetAlpha(0f);
        levels.SetGameLevelUnLocked(1);
        gameOver.LoadLevelSelection();
        Run(0.12f);
        Assert.Equal(new[] { 1f, 0f }, new[] { levels.PT.Alpha, gameOver.PT.Alpha });
        // Coming back from game over redraws locks, so level 1, unlocked meanwhile, now shows as
        // open.
        Assert.Equal(new[] { false, false, true }, Locks(levels));
    }
}
