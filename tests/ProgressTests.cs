/*
 * Checks saved progress through GameManager: first-launch defaults, cash that carries over to a
 * later instance, the zero floor on cash, the ammo cap, and when the first interstitial appears.
 */
using UnityEngine;
using Xunit;

// Progress and first launch.
public class ProgressTests : SceneTest
{
    [Fact]
    public void FirstLaunchWritesDefaultsAndALaterLaunchKeepsCash()
    {
        GameManager first = new GameObject("GameManager").AddComponent<GameManager>();
        Assert.Equal(0, first.GetTotalCash());
        Assert.True(first.GetCarUnlocked(0));
        // Only car 0 and track 1 start unlocked, and the four engine powers step by 0.5 from 3.0.
        Assert.False(first.GetCarUnlocked(1) || first.GetCarUnlocked(2) || first.GetCarUnlocked(3));
        Assert.True(first.GetTrackUnlocked(1));
        Assert.Equal(new[] { 3.0f, 3.5f, 4.0f, 4.5f }, new[] { first.GetVehicleEnginePower(0), first.GetVehicleEnginePower(1), first.GetVehicleEnginePower(2), first.GetVehicleEnginePower(3) });

        first.SetTotalCash(1200);
        // A second GameManager reads back the 1200 written through the first one and becomes the
        // instance returned by GameManager.I.
        GameManager later = new GameObject("GameManager").AddComponent<GameManager>();
        Assert.Equal(1200, later.GetTotalCash());
        Assert.Same(later, GameManager.I);
    }

    [Fact]
    public void CashFloorsAtZeroAndAmmoStopsAtItsCap()
    {
        GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
        game.SetTotalCash(200);
        // SetTotalCash adds its argument, so 200 plus -300 would be -100, which the total floors
        // to 0.
        game.SetTotalCash(-300);
        Assert.Equal(0, game.GetTotalCash());

        game.SetTotalCash(20000);
        // Thirty-three purchases at 300 each reach the cap of 99 and leave 20000 - 9900 = 10100
        // cash.
        for (int i = 0; i < 33; i++) game.SetAmmoAmount();
        Assert.Equal(99, game.GetAmmoAmount());
        Assert.Equal(20000 - 33 * 300, game.GetTotalCash());
        game.SetAmmoAmount();
        // The baseline is read after one call at the cap, so the next call must change neither
        // ammo nor cash.
        int cashAtCap = game.GetTotalCash();
        game.SetAmmoAmount();
        Assert.Equal(99, game.GetAmmoAmount());
        Assert.Equal(cashAtCap, game.GetTotalCash());
    }

    [Fact]
    public void StartShowsAnInterstitialASecondLaterAsTheStoreAnswersUnpaid()
    {
        GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
        // Even with ads marked as removed, one interstitial is expected between 0.9 and 1.1
        // seconds, that is, between the 45th and 55th frame.
        game.SetRemoveAds(true);
        Run(0.9f);
        Assert.Equal(0, AdManager.Instance.interstitialsShown);
        Run(0.2f);
        Assert.Equal(1, AdManager.Instance.interstitialsShown);
    }
}
