using UnityEngine;
using Xunit;

public class ProgressTests : SceneTest
{
    [Fact]
    public void FirstLaunchWritesDefaultsAndALaterLaunchKeepsCash()
    {
        GameManager first = new GameObject("GameManager").AddComponent<GameManager>();
        Assert.Equal(0, first.GetTotalCash());
        Assert.True(first.GetCarUnlocked(0));
        Assert.False(first.GetCarUnlocked(1) || first.GetCarUnlocked(2) || first.GetCarUnlocked(3));
        Assert.True(first.GetTrackUnlocked(1));
        Assert.Equal(new[] { 3.0f, 3.5f, 4.0f, 4.5f }, new[] { first.GetVehicleEnginePower(0), first.GetVehicleEnginePower(1), first.GetVehicleEnginePower(2), first.GetVehicleEnginePower(3) });

        first.SetTotalCash(1200);
        GameManager later = new GameObject("GameManager").AddComponent<GameManager>();
        Assert.Equal(1200, later.GetTotalCash());
        Assert.Same(later, GameManager.I);
    }
}
