/*
 * Sets up the menu scene and handles its buttons. Start fades out the stats clip and the three
 * level clips, and starts the menu clip only if it is not already playing, so a running track is
 * not restarted. It then creates or destroys the banner ad according to GameManager's remove-ads
 * flag. Each button handler except DeleteGameData first calls FadeInAudios with the button clip,
 * then hands off to GameManager or opens a store page.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
    {
        AudioManager.I.FadeOutAudios(A_CLIPStats.I.VT);
        AudioManager.I.FadeOutAudios(A_CLIPLevel1.I.VT);
        AudioManager.I.FadeOutAudios(A_CLIPLevel2.I.VT);
        AudioManager.I.FadeOutAudios(A_CLIPLevel3.I.VT);

        if (!A_CLIPMenu.I.VT.CheckPlayingAudio())
        {
            AudioManager.I.FadeInAudios(A_CLIPMenu.I.VT);
        }

        // Ads
        if (!GameManager.I.GetRemoveAds())
        {
            AdManager.Instance.CreateAdMobBanner();
        }
        else
        {
            AdManager.Instance.DestroyAdMobBanner();
        }
	}
    
    public void OnSelectGarage()
    {
        AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
        GameManager.I.LoadGarage();
    }
    
    public void OnSelectLeaderBoard()
    {
        AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
        GameManager.I.LoadLeaderBoard();
    }
    
    public void OnSelectMoreGames()
    {
        AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleDeveloper");
    }
    
    public void OnOpenCloseCredits()
    {
        AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
    }
    
    public void DeleteGameData()
    {
        // Clears every stored PlayerPrefs key, then asks GameManager to set the vehicle data back
        // to its defaults.
        PlayerPrefs.DeleteAll();
        GameManager.I.InitializeDefaultVehicleData();
    }
}
