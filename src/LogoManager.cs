/*
 * Handlers for the logo screen. Start jumps straight to the Menu scene when skipLogos is set. The
 * other public methods load the Menu or Load scene or open external store and studio pages.
 */
using UnityEngine;

public class LogoManager : MonoBehaviour 
{
    public bool skipLogos = true;

	// Use this for initialization
	void Start ()
    {
        // skipLogos defaults to true, so unless it is cleared in the Inspector the logo screen is
        // left during Start.
        if (skipLogos)
        {
            OnLoadMenu();
        }
	}
    public void OnLoadMenu()
    {
        Application.LoadLevel("Menu");
    }

    public void OnLoadLoader()
    {
        Application.LoadLevel("Load");
    }

    public void ClickedMideLix()
    {
        Application.OpenURL("http://www.studio-one.example");
    }
    
    public void ClickedJaldevia()
    {
        Application.OpenURL("http://www.studio-two.example");
    }
    
    public void MelneTia()
    {
        Application.OpenURL("http://www.studio-three.example");
    }

    public void ClickediTunesLink()
    {
        Application.OpenURL("https://itunes.apple.com/us/app/example-game/id000000000?mt=8");
    }
    
    public void OnSelectMoreGames()
    {
        // Unlike the other link handlers, this one also calls FadeInAudios with the button clip
        // before opening the page.
        AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
    }

}
