// Stand-in for the ad service (AdMob): shows nothing; logs each call and keeps what it was asked.
using UnityEngine;

public class AdManager
{
    public static AdManager Instance = new AdManager();

    public bool bannerShown;
    public int interstitialsRequested;
    public int interstitialsShown;

    public void RequestAdmobInter()
    {
        interstitialsRequested++;
        Debug.Log("AdManager: interstitial requested");
    }

    public void DisplayAdMobInter()
    {
        interstitialsShown++;
        Debug.Log("AdManager: interstitial shown");
    }

    public void CreateAdMobBanner()
    {
        bannerShown = true;
        Debug.Log("AdManager: banner created");
    }

    public void DestroyAdMobBanner()
    {
        bannerShown = false;
        Debug.Log("AdManager: banner destroyed");
    }
}
