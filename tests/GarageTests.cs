/*
 * Tests for the garage screen. Garage builds the kept objects, sets the saved cash, builds the
 * garage and runs one frame. Tests then call its purchase and selection methods and check slider
 * values, saved vehicle stats through GameManager.I, cash, and which panels or labels are active.
 * Each upgrade step moves its slider by 0.1 up to 1, and the buy button gives way to a max label
 * at the top.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The garage.
public class GarageTests : SceneTest
{
    private static GarageManager Garage(int cash)
    {
        // Cash is set before the garage is built, so the garage's first frame shows it.
        Scenes.BuildKept();
        GameManager.I.SetTotalCash(cash);
        GarageManager garage = Scenes.BuildGarage();
        Run(0.02f);
        return garage;
    }

    private static float[] Buy(int times, Action purchase, UIProgressBar slider)
    {
        // Calls the purchase the given number of times and records the slider value after each
        // call. ToArray makes the purchases happen now rather than lazily.
        return Enumerable.Range(0, times).Select(_ => { purchase(); return slider.value; }).ToArray();
    }

    [Fact]
    public void GarageShowsCarZeroAndBuysItsEngineUpToTheTop()
    {
        GarageManager garage = Garage(1500);
        Assert.Equal("Cubara", garage.carTitle.text);
        Assert.Equal("1500 $", garage.displayTotalCash.text);
        Assert.Equal(new[] { 0.6f, 0.5f, 0.5f }, new[] { garage.epSlider.value, garage.brSlider.value, garage.tgSlider.value });

        // Engine power climbs from 0.6 to 1 in four buys and the saved power ends at 5.
        Assert.Equal(new[] { 0.7f, 0.8f, 0.9f, 1f }, Buy(4, garage.PurchaseEnginePower, garage.epSlider));
        Assert.Equal(5f, GameManager.I.GetVehicleEnginePower(0));
        Assert.False(garage.epBuyButton.activeSelf);
        Assert.True(garage.epMaxText.activeSelf);
        // The cash label shows 1500 - 300 = 1200 spent only after another frame has run.
        Run(0.02f);
        Assert.Equal("300 $", garage.displayTotalCash.text);
    }

    [Fact]
    public void BrakeAndGripClimbToTheirTopsOnAnOwnedCarWithoutErrors()
    {
        // Car 3 is unlocked and reached with three SelectNextCar calls from car 0.
        GarageManager garage = Garage(30000);
        GameManager.I.SetCarUnlocked(3);
        for (int i = 0; i < 3; i++) garage.SelectNextCar();
        Assert.Equal("Paralo", garage.carTitle.text);

        // Brake and grip each start at 0.5 and take five buys to reach 1. The saved values end at
        // 3.5 and 2.
        Assert.Equal(new[] { 0.6f, 0.7f, 0.8f, 0.9f, 1f }, Buy(5, garage.PurchaseBraking, garage.brSlider));
        Assert.Equal(new[] { 0.6f, 0.7f, 0.8f, 0.9f, 1f }, Buy(5, garage.PurchaseTireGrip, garage.tgSlider));
        Assert.Equal(3.5f, GameManager.I.GetVehicleBrakePower(3));
        Assert.Equal(2f, GameManager.I.GetVehicleTireGrip(3));
        Assert.True(garage.brMaxText.activeSelf && garage.tgMaxText.activeSelf);
        // The whole run must not log the brake-power-not-set error.
        Assert.DoesNotContain("Brake Power Not Set!", Log.ToString());
    }

    [Fact]
    public void WithoutCashNothingIsBoughtAndTheNoCashPanelShowsForThreeSeconds()
    {
        // 200 cash is too little for one brake upgrade, so brake power stays at 1. The no-cash
        // panel is still up at 2.9 s and gone by 3.1 s.
        GarageManager garage = Garage(200);
        garage.PurchaseBraking();
        Assert.True(garage.noCashPanel.activeSelf);
        Assert.Equal(1f, GameManager.I.GetVehicleBrakePower(0));
        Run(2.9f);
        Assert.True(garage.noCashPanel.activeSelf);
        Run(0.2f);
        Assert.False(garage.noCashPanel.activeSelf);
    }

    [Fact]
    public void ACarNotOwnedShowsItsPurchasePanelRefusesUpgradesAndCanBeBought()
    {
        // Car 1 is locked. An upgrade attempt leaves the cash at 25500. Buying the car costs
        // 25000, leaving 500, and makes it the game car.
        GarageManager garage = Garage(25500);
        garage.SelectNextCar();
        Assert.Equal("Pakas", garage.lockCarTitle.text);
        Assert.True(garage.pakas.activeSelf && !garage.cubara.activeSelf);
        Assert.True(garage.purchaseCarPanel.activeSelf && garage.carBuyButton.activeSelf && garage.lockedCarUpgradeLabel.activeSelf);
        Assert.Equal(0, GameManager.I.GetGameCar());
        garage.PurchaseEnginePower();
        Assert.Equal(25500, GameManager.I.GetTotalCash());

        garage.PurchaseCar();
        Assert.True(GameManager.I.GetCarUnlocked(1));
        Assert.Equal(500, GameManager.I.GetTotalCash());
        Assert.Equal(1, GameManager.I.GetGameCar());
        Assert.False(garage.purchaseCarPanel.activeSelf || garage.lockedCarUpgradeLabel.activeSelf);

        // Three more selections from car 1 come back to car 0, so selection wraps after the fourth
        // car.
        for (int i = 0; i < 3; i++) garage.SelectNextCar();
        Assert.Equal("Cubara", garage.carTitle.text);
    }

    [Fact]
    public void WeaponIsBoughtOnceAndAmmoStopsAtTheCapWhileTheMaxLabelFades()
    {
        GarageManager garage = Garage(20000);
        // The launcher costs 5000 (20000 to 15000); the second purchase is refused.
        garage.PurchaseRocketLauncher();
        garage.PurchaseRocketLauncher();
        Assert.Equal(15000, GameManager.I.GetTotalCash());
        Assert.True(garage.soldWeaponText.activeSelf && !garage.wpBuyButton.activeSelf);

        // Each ammo buy adds 3 rounds for 300 cash, so 33 buys reach the cap of 99. The 34th buy
        // charges nothing and shows the max label.
        for (int i = 0; i < 33; i++) garage.PurchaseRocketLauncherAmmo();
        Assert.Equal("99", garage.displayTotalAmmo.text);
        garage.PurchaseRocketLauncherAmmo();
        Assert.True(garage.maxAmmoPurchasedLabel.activeSelf);
        Assert.Equal(15000 - 33 * 300, GameManager.I.GetTotalCash());
        // The label is partly faded at 0.5 s and inactive by 1.1 s. A refused buy after that shows
        // it again.
        Run(0.5f);
        Assert.InRange(garage.maxAmmoPurchasedLabel.GetComponent<UILabel>().alpha, 0.1f, 0.9f);
        Run(0.6f);
        Assert.False(garage.maxAmmoPurchasedLabel.activeSelf);
        garage.PurchaseRocketLauncherAmmo();
        Assert.True(garage.maxAmmoPurchasedLabel.activeSelf);
    }

    [Fact]
    public void ResetWritesTheDefaultsAndRedraws()
    {
        GarageManager garage = Garage(1000);
        garage.PurchaseEnginePower();
        // Reset brings the engine slider back to 0.6, power back to 3 and cash to 0.
        garage.ResetGameData();
        Assert.Equal(0.6f, garage.epSlider.value);
        Assert.Equal(3f, GameManager.I.GetVehicleEnginePower(0));
        Assert.Equal("0 $", garage.displayTotalCash.text);
    }

    [Theory]
    [InlineData("OnOpenStore", "Store")]
    [InlineData("OnSelectTrack", "TrackSelect")]
    [InlineData("OnSelectMenu", "Menu")]
    public void ButtonsLoadTheirLevels(string button, string level)
    {
        GarageManager garage = Garage(0);
        // Each button handler is called by name. It plays the button sound, and the level is
        // loaded after the 1.1 s wait.
        garage.gameObject.SendMessage(button);
        Assert.True(A_CLIPButton.I.VT.CheckPlayingAudio());
        Run(1.1f);
        Assert.Equal(level, Application.loadedLevelName);
    }
}
