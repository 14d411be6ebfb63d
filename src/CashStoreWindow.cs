using UnityEngine;

/// <summary>
/// Cash store window.
/// </summary>
public class CashStoreWindow : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}

	/// <summary>
	/// Raises the buy cash event.
	/// </summary>
	public void OnBuyCash(){
		// Buy Cash

		switch(Application.platform){
		// Only the two editor cases act, by logging; mobile, desktop, web players and any unlisted
		// platform leave the switch with no effect.
		case RuntimePlatform.Android:
			break;
		case RuntimePlatform.IPhonePlayer:
			break;
		case RuntimePlatform.OSXPlayer:
		case RuntimePlatform.WindowsPlayer:
		case RuntimePlatform.OSXWebPlayer:
		case RuntimePlatform.WindowsWebPlayer:
			break;
		case RuntimePlatform.OSXEditor:
		case RuntimePlatform.WindowsEditor:
			Debug.Log("Clicked on Buy Cash button");
			break;
		}

	}

	/// <summary>
	/// Raises the buy weapon event.
	/// </summary>
	public void OnBuyWeapon(){
		// Buy Weapon
		
		switch(Application.platform){
		// Same platform split as OnBuyCash: only the editor logs the click.
		case RuntimePlatform.Android:
			break;
		case RuntimePlatform.IPhonePlayer:
			break;
		case RuntimePlatform.OSXPlayer:
		case RuntimePlatform.WindowsPlayer:
		case RuntimePlatform.OSXWebPlayer:
		case RuntimePlatform.WindowsWebPlayer:
			break;
		case RuntimePlatform.OSXEditor:
		case RuntimePlatform.WindowsEditor:
			Debug.Log("Clicked on Buy Weapon button");
			break;
		}
		
	}

	/// <summary>
	/// Raises the buy ammo event.
	/// </summary>
	public void OnBuyAmmo(){
		// Buy Ammo
		
		switch(Application.platform){
		// Same platform split again; outside the editor this call has no visible effect.
		case RuntimePlatform.Android:
			break;
		case RuntimePlatform.IPhonePlayer:
			break;
		case RuntimePlatform.OSXPlayer:
		case RuntimePlatform.WindowsPlayer:
		case RuntimePlatform.OSXWebPlayer:
		case RuntimePlatform.WindowsWebPlayer:
			break;
		case RuntimePlatform.OSXEditor:
		case RuntimePlatform.WindowsEditor:
			Debug.Log("Clicked on Buy Ammo button");
			break;
		}
		
	}

}
