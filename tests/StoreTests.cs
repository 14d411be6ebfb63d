/*
 * Checks what the store, logo, rate-us and more-games buttons log to the captured console and
 * whether they play the button sound.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Store buttons and links.
public class StoreTests : SceneTest
{
    [Fact]
    public void StoreButtonsLogTheirClicksInTheEditor()
    {
        CashStoreWindow store = new GameObject("CashStoreWindow").AddComponent<CashStoreWindow>();
        store.OnBuyCash();
        store.OnBuyWeapon();
        store.OnBuyAmmo();
        // The captured log is split into lines, trimmed, and emptied of blank lines, so exactly
        // these three messages must appear in order.
        Assert.Equal(new[] { "Clicked on Buy Cash button", "Clicked on Buy Weapon button", "Clicked on Buy Ammo button" },
            Log.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));
    }

    [Fact]
    public void LinksOpenTheirAddressesAndMoreGamesButtonsPlayTheButtonSound()
    {
        Scenes.BuildKept();
        LogoManager logos = new GameObject("LogoManager").AddComponent<LogoManager>();
        logos.ClickedMideLix();
        logos.ClickedJaldevia();
        logos.MelneTia();
        logos.ClickediTunesLink();
        C_HUDRateUs rateUs = Panel<C_HUDRateUs>("RateUs");
        rateUs.ClickedRateUs();
        rateUs.ClickedMoreGames();
        // None of the six link clicks above starts the button sound.
        Assert.False(A_CLIPButton.I.VT.CheckPlayingAudio());

        MoreGames<MenuManager>();
        MoreGames<GarageManager>();
        MoreGames<StatsManager>();
        MoreGames<LoadLoadScene>();
        MoreGames<PreLoader>();
        MoreGames<LogoManager>();
        // The four logo links, two rate-us clicks and six more-games handlers make twelve calls,
        // matching the 12 OpenURL lines expected.
        Assert.Equal(12, Regex.Matches(Log.ToString(), "OpenURL https?://").Count);
    }

    private static void MoreGames<T>() where T : MonoBehaviour
    {
        // Disabling the button's AudioSource first clears the sound left by the previous call, so
        // each check tests this component's own handler.
        A_CLIPButton.I.GetComponent<AudioSource>().enabled = false;
        new GameObject(typeof(T).Name).AddComponent<T>().gameObject.SendMessage("OnSelectMoreGames");
        Assert.True(A_CLIPButton.I.VT.CheckPlayingAudio());
    }
}
