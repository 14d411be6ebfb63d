/*
 * Drives the garage screen. It shows one of four car models at a time, shows that car's stored
 * engine, brake and grip values on sliders, and sends purchases to GameManager.I. cycleCarCount
 * holds the car being shown and is shared by every purchase method. SelectCar updates the model,
 * the locked-car UI and the stored race car, then refreshes all three sliders. Each purchase
 * compares the saved cash with the price and flashes the no-cash panel if it is short; otherwise
 * GameManager changes the value before the matching slider is redrawn.
 */
using UnityEngine;
using System.Collections;

public class GarageManager : MonoBehaviour 
{
	/// <summary>
	/// Static reference set in OnEnable.
	/// </summary>
	public static GarageManager Instance = null;

	public UISlider epSlider;
	/// <summary>
	/// Grip uses a UIProgressBar while engine and brake use UISliders; all three are set to values
	/// from 0.5 to 1.
	/// </summary>
	public UIProgressBar tgSlider;
	public UISlider brSlider;
	public GameObject epBuyButton;
	public GameObject epMaxText;
	public GameObject tgBuyButton;
	public GameObject tgMaxText;
	public GameObject brBuyButton;
	public GameObject brMaxText;

	public GameObject noCashPanel;
	public GameObject purchaseCarPanel;
	public GameObject wpBuyButton;
	public GameObject wpSoldCheck;
	public GameObject soldWeaponText;
	public GameObject maxAmmoPurchasedLabel;
	public GameObject lockedCarUpgradeLabel;
	public GameObject carBuyButton;
	/// <summary>
	/// Car models for indexes 0 to 3 in this order; SelectCar keeps exactly one active.
	/// </summary>
	public GameObject cubara;
	public GameObject pakas;
	public GameObject atilog;
	public GameObject paralo;
	public UILabel carTitle;
	public UILabel lockCarTitle;
	public UILabel displayTotalCash;
	public UILabel displayTotalAmmo;
	
	/// <summary>
	/// Index of the car being shown, 0 to 3, wrapped by SelectNextCar. Every purchase and slider
	/// refresh uses it.
	/// </summary>
	private int cycleCarCount;
	/// <summary>
	/// Time.time deadline of the current no-cash flash, or 0 when no flash is running.
	/// </summary>
	private float noCashFlashTime;
	
	private TweenAlpha tAlpha;
	/// <summary>
	/// True while the max-ammo label is fading. PurchaseRocketLauncherAmmo ignores presses until
	/// OnTweenComplete clears it.
	/// </summary>
	private bool inTween = false;
	
	void OnEnable()
	{
		Instance = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		// Records "Garage" in GameManager as the scene opened before the store.
		GameManager.I.levelPriorToShopName = "Garage";
		
		// Fades out the four listed clips. The A_CLIPMenu clip is faded in only if it is not
		// already playing, so coming back to the garage does not restart it.
		AudioManager.I.FadeOutAudios(A_CLIPStats.I.VT);
		AudioManager.I.FadeOutAudios(A_CLIPLevel1.I.VT);
		AudioManager.I.FadeOutAudios(A_CLIPLevel2.I.VT);
		AudioManager.I.FadeOutAudios(A_CLIPLevel3.I.VT);
		if(!A_CLIPMenu.I.VT.CheckPlayingAudio())
		{
			AudioManager.I.FadeInAudios(A_CLIPMenu.I.VT);
		}
		
		noCashPanel.SetActive(false);
		purchaseCarPanel.SetActive(false);
		
		// The screen opens on car 0, which needs no purchase, so its buy button and panels start
		// hidden.
		carBuyButton.SetActive(false);
		carTitle.text = "Cubara";
		
		epBuyButton.SetActive(true);
		epMaxText.SetActive(false);
		
		tgBuyButton.SetActive(true);;
		tgMaxText.SetActive(false);
		
		brBuyButton.SetActive(true);
		brMaxText.SetActive(false);
		
		maxAmmoPurchasedLabel.SetActive(false);
		
		lockedCarUpgradeLabel.SetActive(false);
		
		displayTotalCash.text = GameManager.I.GetTotalCash() + " $";
		
		// Sliders start on car 0 to match the model, title and stored race car set here.
		InitializeEnginePowerGUIData(0);
		
		InitializeBrakingGUIData(0);
		
		InitializeTireGripGUIData(0);
		
		
		
		GameManager.I.SetGameCar(0);
		
		// Weapon UI follows the saved unlock flag: the buy button shows only while the weapon is
		// not owned.
		soldWeaponText.SetActive(GameManager.I.GetWeaponUnlocked());
		wpBuyButton.SetActive(!GameManager.I.GetWeaponUnlocked());
		wpSoldCheck.SetActive(GameManager.I.GetWeaponUnlocked());
		
		displayTotalAmmo.text = ""+GameManager.I.GetAmmoAmount();
	}
	//******************************************************
	// Reset Game Data
	//******************************************************
	public void ResetGameData()
	{	
		GameManager.I.InitializeDefaultVehicleData();
		// Start is rerun to refresh every label and slider after the reset, then car 0 is shown.
		Start();
		// Start does not reset cycleCarCount, so it is zeroed here. SelectCar then switches the
		// model back to car 0.
		cycleCarCount = 0;
		SelectCar();
	}
	
	//******************************************************
	// Update
	//******************************************************
	void Update () 
	{
		// Rewritten from PlayerPrefs every frame, so any cash change shows at once.
		displayTotalCash.text = GameManager.I.GetTotalCash() + " $";
	}
	
	//******************************************************
	//  INIT DATA  
	//******************************************************	
	public void InitializeEnginePowerGUIData(int index)
	{
		// Each call first assumes the value is not at its maximum. Only the maximum case hides the
		// button again, so moving from a maxed car to another brings the buy button back.
		epBuyButton.SetActive(true);
		epMaxText.SetActive(false);
		
		// Maps stored power to a slider position. Each car's floor maps to 0.5, and every 0.5 of
		// power adds 0.1. For car 2, 4.5 gives 0.7, and 6.0 gives 1 with the buy button hidden.
		// Only exact matches move the slider, so a value off these steps, such as 0 from a missing
		// key, leaves it where it was.
		float aPower = GameManager.I.GetVehicleEnginePower(index);
		switch (index)
		{
		case 0:
			epSlider.value  =  aPower == 2.5f ? 0.5f : epSlider.value;
			epSlider.value  =  aPower == 3f ? 0.6f : epSlider.value;
			epSlider.value  =  aPower == 3.5f ? 0.7f : epSlider.value;
			epSlider.value  =  aPower == 4f ? 0.8f : epSlider.value;
			epSlider.value  =  aPower == 4.5f ? 0.9f : epSlider.value;
			if(aPower == 5f)
			{
				epSlider.value  =  1f;
				epBuyButton.SetActive(false);
				epMaxText.SetActive(true);
			}
			break;
		case 1:
			epSlider.value  =  aPower == 3f ? 0.5f : epSlider.value;
			epSlider.value  =  aPower == 3.5f ? 0.6f : epSlider.value;
			epSlider.value  =  aPower == 4f ? 0.7f : epSlider.value;
			epSlider.value  =  aPower == 4.5f ? 0.8f : epSlider.value;
			epSlider.value  =  aPower == 5f ? 0.9f : epSlider.value;
			if(aPower == 5.5f)
			{
				epSlider.value  =  1f;
				epBuyButton.SetActive(false);
				epMaxText.SetActive(true);
			}
			break;
		case 2:
			epSlider.value  =  aPower == 3.5f ? 0.5f : epSlider.value;
			epSlider.value  =  aPower == 4f ? 0.6f : epSlider.value;
			epSlider.value  =  aPower == 4.5f ? 0.7f : epSlider.value;
			epSlider.value  =  aPower == 5f ? 0.8f : epSlider.value;
			epSlider.value  =  aPower == 5.5f ? 0.9f : epSlider.value;
			if(aPower == 6f)
			{
				epSlider.value  =  1f;
				epBuyButton.SetActive(false);
				epMaxText.SetActive(true);
			}
			break;
		case 3:
			epSlider.value  =  aPower == 4f ? 0.5f : epSlider.value;
			epSlider.value  =  aPower == 4.5f ? 0.6f : epSlider.value;
			epSlider.value  =  aPower == 5f ? 0.7f : epSlider.value;
			epSlider.value  =  aPower == 5.5f ? 0.8f : epSlider.value;
			epSlider.value  =  aPower == 6f ? 0.9f : epSlider.value;
			if(aPower == 6.5f)
			{
				epSlider.value  =  1f;
				epBuyButton.SetActive(false);
				epMaxText.SetActive(true);
			}
			break;
		}
	}
	
	public void InitializeBrakingGUIData(int index)
	{	
		brBuyButton.SetActive(true);
		brMaxText.SetActive(false);
		
		// One table serves every car: 1.0 gives 0.5, and each 0.5 more adds 0.1, so 2.5 gives 0.8
		// and 3.5 gives 1.
		float aPower = GameManager.I.GetVehicleBrakePower(index);
		
		brSlider.value =  aPower == 1f ? 0.5f : brSlider.value;
		brSlider.value =  aPower == 1.5f ? 0.6f : brSlider.value;
		brSlider.value =  aPower == 2f ? 0.7f : brSlider.value;
		brSlider.value =  aPower == 2.5f ? 0.8f : brSlider.value;
		brSlider.value =  aPower == 3f ? 0.9f : brSlider.value;
		if(aPower == 3.5f)
		{
			brSlider.value =  1f;
			brBuyButton.SetActive(false);
			brMaxText.SetActive(true);
		}
	}
	
	public void InitializeTireGripGUIData(int index)
	{	
		tgBuyButton.SetActive(true);
		tgMaxText.SetActive(false);
		
		// Grip of 1.5 gives 0.5, and each 0.1 of grip adds 0.1 to the bar, so 1.8 gives 0.8 and
		// 2.0 gives 1.
		float aPower = GameManager.I.GetVehicleTireGrip(index);
		tgSlider.value  =  aPower == 1.5f ? 0.5f : tgSlider.value;
		tgSlider.value  =  aPower == 1.6f ? 0.6f : tgSlider.value;
		tgSlider.value  =  aPower == 1.7f ? 0.7f : tgSlider.value;
		tgSlider.value  =  aPower == 1.8f ? 0.8f : tgSlider.value;
		tgSlider.value  =  aPower == 1.9f ? 0.9f : tgSlider.value;
		if(aPower == 2f)
		{
			tgSlider.value  = 1f;
			tgBuyButton.SetActive(false);
			tgMaxText.SetActive(true);
		}
		// Called after the value is set so the bar reflects it.
		tgSlider.ForceUpdate();
	}
	
	//******************************************************
	// On Open Store
	//******************************************************
	public void OnOpenStore()
	{
		AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
		GameManager.I.LoadStore();
	}

	//******************************************************
	// LOCKED ITEM TWEENING
	//******************************************************
	public void OnTweenComplete()
	{
		// Hides the max-ammo label and clears inTween, letting ammo purchases respond again.
		maxAmmoPurchasedLabel.SetActive(false);
		inTween = false;
	}
	//******************************************************
	// SELECT CAR  
	//******************************************************	
	public void SelectNextCar()
	{
		// Steps through 0, 1, 2, 3 and back to 0.
		cycleCarCount += 1;
		if(cycleCarCount == 4)
		{
			cycleCarCount = 0;
		}
		AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
		SelectCar();
	}
	
	private void SelectCar()
	{
		// All models are hidden first, so exactly one is active after the switch.
		cubara.SetActive(false);
		pakas.SetActive(false);
		atilog.SetActive(false);
		paralo.SetActive(false);
		switch(cycleCarCount)
		{
		case 0:
			cubara.SetActive(true);
			carTitle.text = "Cubara";
			carBuyButton.SetActive(false);
			purchaseCarPanel.SetActive(false);
			GameManager.I.SetGameCar(0);
			
			lockedCarUpgradeLabel.SetActive(false);
			break;
			
		case 1:
			pakas.SetActive(true);
			carTitle.text = "Pakas";
			lockCarTitle.text = "Pakas";
			GameManager.I.SetGameCar(1);
			// The shown car is stored as the race car and then replaced by 0 if it is not owned,
			// so a locked car is never left as the race car. The same steps repeat for cars 2 and
			// 3.
			if(GameManager.I.GetCarUnlocked(1) == false)
			{
				carBuyButton.SetActive(true);
				purchaseCarPanel.SetActive(true);
				
				GameManager.I.SetGameCar(0);
				
				lockedCarUpgradeLabel.SetActive(true);
				
			}
			else
			{
				carBuyButton.SetActive(false);
				purchaseCarPanel.SetActive(false);
				
				lockedCarUpgradeLabel.SetActive(false);
			}
			break;
			
		case 2:
			atilog.SetActive(true);
			carTitle.text = "Atilog";
			lockCarTitle.text = "Atilog";
			GameManager.I.SetGameCar(2);
			if(GameManager.I.GetCarUnlocked(2) == false)
			{
				carBuyButton.SetActive(true);
				purchaseCarPanel.SetActive(true);
				
				GameManager.I.SetGameCar(0);
				
				lockedCarUpgradeLabel.SetActive(true);
			}
			else
			{
				carBuyButton.SetActive(false);
				purchaseCarPanel.SetActive(false);
				
				lockedCarUpgradeLabel.SetActive(false);
			}
			break;
			
		case 3:
			paralo.SetActive(true);
			carTitle.text = "Paralo";
			lockCarTitle.text = "Paralo";
			GameManager.I.SetGameCar(3);
			if(GameManager.I.GetCarUnlocked(3) == false)
			{
				carBuyButton.SetActive(true);
				purchaseCarPanel.SetActive(true);
				
				GameManager.I.SetGameCar(0);
				
				lockedCarUpgradeLabel.SetActive(true);
			}
			else
			{
				carBuyButton.SetActive(false);
				purchaseCarPanel.SetActive(false);
				
				lockedCarUpgradeLabel.SetActive(false);
			}
			break;
		}		
		
		// Sliders are refreshed even for a locked car, so its stored values show while the
		// purchase methods block upgrades.
		InitializeEnginePowerGUIData(cycleCarCount);
		InitializeBrakingGUIData(cycleCarCount);
		InitializeTireGripGUIData(cycleCarCount);
	}
	//******************************************************
	// ON SELECT TRACK
	//******************************************************
	public void OnSelectTrack()
	{
		AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
		GameManager.I.LoadTrackSelect();
	}
	public void OnSelectMenu()
	{
		AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
		GameManager.I.LoadMenu();
	}
	
	//******************************************************
	// PURCHASE VEHICLE UPGRADES
	//******************************************************	
	public void PurchaseEnginePower()
	{	
		// On a locked car the method returns before any sound or cash check. The 300 price here
		// matches what GameManager takes.
		if(!GameManager.I.GetCarUnlocked(cycleCarCount))
			return;
		AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
		if(GameManager.I.GetTotalCash() < 300)
		{
			StartCoroutine(FlashNoCashArrows());
		}
		else if(GameManager.I.GetTotalCash() >= 300)
		{	
			// GameManager saves the new value first, so the refresh below reads the updated
			// PlayerPrefs.
			GameManager.I.UpdateVehicleEnginePowerData(cycleCarCount);
			InitializeEnginePowerGUIData(cycleCarCount);
		}
	}
	public void PurchaseBraking()
	{	
		// Same locked-car guard and 300 check as the engine upgrade.
		if(!GameManager.I.GetCarUnlocked(cycleCarCount))
			return;
		AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
		if(GameManager.I.GetTotalCash() < 300)
		{
			StartCoroutine(FlashNoCashArrows());
		}
		else if(GameManager.I.GetTotalCash() >= 300)
		{		
			GameManager.I.UpdateVehicleBrakeData(cycleCarCount);
			InitializeBrakingGUIData(cycleCarCount);
		}
	}
	
	public void PurchaseTireGrip()
	{
		// Same locked-car guard and 300 check as the engine upgrade.
		if(!GameManager.I.GetCarUnlocked(cycleCarCount))
			return;
		AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
		if(GameManager.I.GetTotalCash() < 300)
		{
			StartCoroutine(FlashNoCashArrows());
		}
		else if(GameManager.I.GetTotalCash() >= 300)
		{		
			GameManager.I.UpdateVehicleTireGripData(cycleCarCount);
			InitializeTireGripGUIData(cycleCarCount);
		}
	}
	
	private void DisplayCarLockedMessage()
	{
		lockedCarUpgradeLabel.SetActive(true);
		tAlpha = lockedCarUpgradeLabel.GetComponent<TweenAlpha>();
		tAlpha.ResetToBeginning();
		tAlpha.PlayForward();
		inTween = true;
	}
	
	//******************************************************
	// PURCHASE ROCKET LAUNCHER WEAPON
	//******************************************************	
	public void PurchaseRocketLauncher()
	{	
		// Returns at once if the weapon is already owned. Otherwise 5000 is the price
		// SetWeaponUnlocked takes.
		if(GameManager.I.GetWeaponUnlocked())
			return;
		AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
		if(GameManager.I.GetTotalCash() < 5000)
		{
			StartCoroutine(FlashNoCashArrows());
		}
		else if(GameManager.I.GetTotalCash() >= 5000)
		{		
			GameManager.I.SetWeaponUnlocked();
			
			// Swaps the buy button for the sold text and check mark without reloading the scene.
			wpBuyButton.SetActive(false);
			soldWeaponText.SetActive(true);
			wpSoldCheck.SetActive(true);
		}
	}
	public void PurchaseRocketLauncherAmmo()
	{
		if(inTween)
			return;
		
		AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
		// 99 matches GameManager's ammo ceiling. At the cap, the label fades in through its
		// TweenAlpha and the press costs nothing.
		if(GameManager.I.GetAmmoAmount() >= 99)
		{
			maxAmmoPurchasedLabel.SetActive(true);
			
			tAlpha = maxAmmoPurchasedLabel.GetComponent<TweenAlpha>();
			tAlpha.ResetToBeginning();
			tAlpha.PlayForward();
			inTween = true;
			return;
		}
		if(GameManager.I.GetTotalCash() < 300)
		{
			StartCoroutine(FlashNoCashArrows());
		}
		else if(GameManager.I.GetTotalCash() >= 300)
		{		
			// Adds 3 rounds for 300 cash, then redraws the label from the saved amount.
			GameManager.I.SetAmmoAmount();
			displayTotalAmmo.text = "" + GameManager.I.GetAmmoAmount();
		}
	}
	
	//******************************************************
	// PURCHASE CAR
	//******************************************************	
	public void PurchaseCar()
	{
		AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
		// Only cars 1 to 3 have a case. Car 0 is owned from the start, so pressing buy on it only
		// plays the sound.
		switch(cycleCarCount)
		{
		case 1://Pakas
			if(GameManager.I.GetTotalCash() < 25000)
			{
				StartCoroutine(FlashNoCashArrows());
			}
			else if(GameManager.I.GetTotalCash() >= 25000)
			{	
				GameManager.I.SetCarUnlocked(1);
				// SelectCar reruns for the newly owned car, hiding the buy panel and storing it as
				// the race car.
				SelectCar();
			}
			break;
		case 2://Atilog
			if(GameManager.I.GetTotalCash() < 25000)
			{
				StartCoroutine(FlashNoCashArrows());
			}
			else if(GameManager.I.GetTotalCash() >= 25000)
			{	
				GameManager.I.SetCarUnlocked(2);
				SelectCar();
			}
			break;
		case 3://Paralo
			if(GameManager.I.GetTotalCash() < 25000)
			{
				StartCoroutine(FlashNoCashArrows());
			}
			else if(GameManager.I.GetTotalCash() >= 25000)
			{	
				GameManager.I.SetCarUnlocked(3);
				SelectCar();
			}
			break;
		}
	}
	
	//******************************************************
	// FLASH NO CASH ARROWS
	//******************************************************	
	IEnumerator FlashNoCashArrows()
	{
		// If a flash is already running, waits one frame before taking over the panel.
		if(noCashFlashTime != 0)
			yield return new WaitForEndOfFrame();
		noCashPanel.SetActive(true);
		// The deadline is set from the current time, so a second call during a flash pushes the
		// end back. Both loops then finish at the later time.
		noCashFlashTime = Time.time + 3.0f;
		while(Time.time < noCashFlashTime)
		{
			yield return new WaitForEndOfFrame();
		}
		noCashPanel.SetActive(false);
		// Resets to 0 so the next call knows no flash is running.
		noCashFlashTime = 0;
	}
	//******************************************************
	// Select more games
	//******************************************************
	public void OnSelectMoreGames()
	{	
		AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
		
	    // Opens an external web page in the platform's browser or store app.
	    Application.OpenURL("https://play.google.com/store/apps/developer?id=CyreRex.com");
	}
}
