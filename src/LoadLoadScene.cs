/*
 * Waits one second, asks AdManager to prepare an interstitial, waits four more seconds and then
 * loads the "Load" scene. It also offers the same more-games button as the garage.
 */
using UnityEngine;
using System.Collections;

public class LoadLoadScene : MonoBehaviour
{
	//******************************************************
	//   START
	//******************************************************
	IEnumerator Start()
	{
		yield return new WaitForSeconds(1.0f);
		
		AdManager.Instance.RequestAdmobInter();
		
		yield return new WaitForSeconds(4.0f);
		
		Application.LoadLevel("Load");
	}
	
	//******************************************************
	// Select more games
	//******************************************************
	public void OnSelectMoreGames()
	{
		AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
		
	    Application.OpenURL("https://play.google.com/store/apps/developer?id=CyreRex.com");
	}
}
