/*
 * Keeps the player's progress in PlayerPrefs and handles moving between scenes. It lives on one
 * object that survives scene loads and is reached through the static I. Cash, ammo and each car's
 * engine, grip and brake values are copied into private fields by SetCurrentData in Awake. Each
 * upgrade method changes its field, rounds and clamps it, writes it back, and then takes 300 cash
 * through SetTotalCash. Unlock flags for cars, tracks, the weapon and ads go straight through
 * PlayerPrefsX, using keys built from a prefix and an index. Scene changes run as coroutines that
 * wait briefly and then load a scene by name.
 */
using UnityEngine;
using System.Collections;
using SIS;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Static reference set in OnEnable; other scripts reach this persistent object through it.
	/// </summary>
	public static GameManager I = null;
	
	/// <summary>
	/// Running cash total; SetTotalCash changes it and writes the "totalcash" key in the same call,
	/// so the two stay in step.
	/// </summary>
	private int totalCash;
	/// <summary>
	/// Tire grip for car 0; the c2 to c4 fields hold cars 1 to 3. SetCurrentData fills all four
	/// from PlayerPrefs.
	/// </summary>
	private float c1TireGrip;
	private float c2TireGrip;
	private float c3TireGrip;
	private float c4TireGrip;
	/// <summary>
	/// Set by UpdateAmmoAmount once ammo would pass ammoMaxAmount, and while it is true
	/// SetAmmoAmount sells nothing. It is kept only in this field and is not written to PlayerPrefs
	/// here.
	/// </summary>
	private bool purchasedInfiniteAmmo = false;
	private int ammoAmount;
	
	/// <summary>
	/// These starting values are replaced by SetCurrentData in Awake, so the power a car really
	/// starts with comes from PlayerPrefs.
	/// </summary>
	private float c1EnginePower = 2.0f;
	private float c2EnginePower = 3.0f;
	private float c3EnginePower = 3.5f;
	private float c4EnginePower = 4.0f;
	
	private float c1BrakePower = 1.0f;
	private float c2BrakePower = 1.0f;
	private float c3BrakePower = 1.0f;
	private float c4BrakePower = 1.0f;
	
	/// <summary>
	/// Ceiling that UpdateAmmoAmount caps ammoAmount to.
	/// </summary>
	private int ammoMaxAmount = 99;
	
	[HideInInspector]
	public float gameFPS;
	private UILabel textFPS;
	
	/// <summary>
	/// Scene the player came from before the store; GarageManager sets it to "Garage".
	/// </summary>
	public string levelPriorToShopName;
	
	void OnEnable()
	{
		I = this;
		DontDestroyOnLoad(this);
	}
	
	void Awake()
	{
		// Fields are loaded first. On a first run the defaults are then written, and
		// InitializeDefaultVehicleData calls SetCurrentData again so the fields pick them up.
		SetCurrentData();
		// The "reset" flag is set right away, so the defaults are written only when the flag reads
		// false, as on a fresh install.
		if(!PlayerPrefsX.GetBool("reset"))
		{
			PlayerPrefsX.SetBool("reset", true);
			InitializeDefaultVehicleData();
		}
	}
	//******************************************************
	// Start
	//******************************************************
	void Start()
	{
		// Ads are skipped only when the local no-ads flag and the store purchase record both say
		// so. If either one is false, the interstitial is shown.
		if(GetRemoveAds() && SIS.DBManager.isPurchased("com.cyrerex.wr.noads"))
		{
			//Do Nothing
		}
		else
		{
			StartCoroutine(WaitToCacheAd());
		}
	}
	//******************************************************
	// Wait To Cache Ad Mob Inter
	//******************************************************
	IEnumerator WaitToCacheAd()
	{
		// Waits one second before AdManager is asked to show the interstitial.
		yield return new WaitForSeconds(1.0f);
		AdManager.Instance.DisplayAdMobInter();
	}	
	//******************************************************
	// Set Current Data
	//******************************************************
	private void SetCurrentData()
	{
		// Each getter reads PlayerPrefs, where a missing key gives 0, so reading before the
		// defaults exist leaves zeros in these fields.
		totalCash = GetTotalCash();
		ammoAmount = GetAmmoAmount();
		
		c1EnginePower = GetVehicleEnginePower(0);
		c2EnginePower = GetVehicleEnginePower(1);
		c3EnginePower = GetVehicleEnginePower(2);
		c4EnginePower = GetVehicleEnginePower(3);
		
		c1TireGrip = GetVehicleTireGrip(0);
		c2TireGrip = GetVehicleTireGrip(1);
		c3TireGrip = GetVehicleTireGrip(2);
		c4TireGrip = GetVehicleTireGrip(3);
		
		c1BrakePower = GetVehicleBrakePower(0);
		c2BrakePower = GetVehicleBrakePower(1);
		c3BrakePower = GetVehicleBrakePower(2);
		c4BrakePower = GetVehicleBrakePower(3);
	}
	
	//******************************************************
	// Initialize Default Vehicle Data
	//******************************************************
	public void InitializeDefaultVehicleData()
	{
		// The field is zeroed before SetTotalCash(0) because that method adds its argument.
		// Without this line the old total would simply be saved again.
		totalCash = 0;
		SetTotalCash(0);
		
		//Engine Power
		SetVehicleEnginePower(0, 3.0f);
		// Together with the call above, engine defaults are 3.0, 3.5, 4.0 and 4.5 for cars 0 to 3,
		// each one 0.5 step above that car's upgrade floor. Every car's grip starts at 1.5 and
		// every brake at 1.0.
		SetVehicleEnginePower(1, 3.5f);
		SetVehicleEnginePower(2, 4.0f);
		SetVehicleEnginePower(3, 4.5f);
		
		//Tire Grip
		SetVehicleTireGrip(0, 1.5f);
		SetVehicleTireGrip(1, 1.5f);
		SetVehicleTireGrip(2, 1.5f);
		SetVehicleTireGrip(3, 1.5f);
		
		//Braking Power
		SetVehicleBrakePower(0, 1.0f);
		SetVehicleBrakePower(1, 1.0f);
		SetVehicleBrakePower(2, 1.0f);
		SetVehicleBrakePower(3, 1.0f);
		
		//VEHICLES
		PlayerPrefsX.SetBool("carpurchased_" + 0, true);
		// Car 0 is owned from the start; cars 1 to 3 are unlocked through SetCarUnlocked.
		PlayerPrefsX.SetBool("carpurchased_" + 1, false);
		PlayerPrefsX.SetBool("carpurchased_" + 2, false);
		PlayerPrefsX.SetBool("carpurchased_" + 3, false);
		
		//WEAPON
		PlayerPrefsX.SetBool("weaponpurchased", false);
		
		//TRACKS
		PlayerPrefsX.SetBool("trackpurchased_" + 1, true);
		// Track keys begin at 1, not 0. Track 1 is free, and LoadRace loads it without any unlock
		// check.
		PlayerPrefsX.SetBool("trackpurchased_" + 2, false);
		PlayerPrefsX.SetBool("trackpurchased_" + 3, false);
		
		PlayerPrefsX.SetBool("noads", false);
		
		// Ammo is emptied through UpdateAmmoAmount so that the zero is also saved and the
		// infinite-ammo flag is cleared.
		purchasedInfiniteAmmo = false;
		ammoAmount = 0;
		UpdateAmmoAmount(0);
		ammoMaxAmount = 99;
		
		// Reloads every field from the values just written, so the in-memory copies match
		// PlayerPrefs.
		SetCurrentData();
	}
	
	//******************************************************
	// Update Vehicle Engine Power Data;
	//******************************************************
	public void UpdateVehicleEnginePowerData(int carNumber)
	{
		// Adds 0.5 to the chosen car's power, then rounds to two decimals so float drift does not
		// build up. The result is clamped to that car's range and saved. For car 1 at 4.5 the new
		// value is 5.0, which is inside 3.0 to 5.5. At 5.5 the sum of 6.0 is clamped back to 5.5.
		float enginePowerVal = 0f;
		switch(carNumber)
		{
		case 0:
			c1EnginePower += 0.5f;
			c1EnginePower = Mathf.Round(c1EnginePower * 100) / 100;
			c1EnginePower = Mathf.Clamp(c1EnginePower, 2.5f, 5.0f);
			enginePowerVal = c1EnginePower;
			break;
		case 1:
			c2EnginePower += 0.5f;
			c2EnginePower = Mathf.Round(c2EnginePower * 100) / 100;
			c2EnginePower = Mathf.Clamp(c2EnginePower, 3.0f, 5.5f);
			enginePowerVal = c2EnginePower;
			break;
		case 2:
			c3EnginePower += 0.5f;
			c3EnginePower = Mathf.Round(c3EnginePower * 100) / 100;
			c3EnginePower = Mathf.Clamp(c3EnginePower, 3.5f, 6.0f);
			enginePowerVal = c3EnginePower;
			break;
		case 3:
			c4EnginePower += 0.5f;
			c4EnginePower = Mathf.Round(c4EnginePower * 100) / 100;
			c4EnginePower = Mathf.Clamp(c4EnginePower, 4.0f, 6.5f);
			enginePowerVal = c4EnginePower;
			break;
		}
		
		SetVehicleEnginePower(carNumber, enginePowerVal);
		
		// Cash is charged after the new value is saved. SetTotalCash floors the total at 0, and
		// GarageManager checks for 300 before it calls here.
		SetTotalCash(-300);
	}	
	//******************************************************
	// Set Vehicle Engine Power
	//******************************************************
	public void SetVehicleEnginePower(int carNumber, float power)
	{
		// The key is "carpower_" plus the car index; car 2, for example, uses "carpower_2".
		PlayerPrefs.SetFloat("carpower_" + carNumber, power);
	}
	//******************************************************
	// Get Vehicle Engine Power
	//******************************************************
	public float GetVehicleEnginePower(int carNumber)
	{
		return PlayerPrefs.GetFloat("carpower_" + carNumber);
	}
	
	//******************************************************
	// Update Vehicle Tire Grip
	//******************************************************
	public void UpdateVehicleTireGripData(int carNumber)
	{
		// Same pattern as the engine, with a 0.1 step and a 1.5 to 2.0 range for every car. For
		// example, 1.7 becomes 1.8, while 2.0 plus 0.1 is clamped back to 2.0. Rounding to two
		// decimals keeps repeated 0.1 additions on the 1.5 to 2.0 steps.
		float tireGripVal = 0f;
		switch(carNumber)
		{
		case 0:
			c1TireGrip += 0.1f;
			c1TireGrip = Mathf.Round(c1TireGrip * 100) / 100;
			c1TireGrip = Mathf.Clamp(c1TireGrip, 1.5f, 2.0f);
			tireGripVal = c1TireGrip;
			break;
		case 1:
			c2TireGrip += 0.1f;
			c2TireGrip = Mathf.Round(c2TireGrip * 100) / 100;
			c2TireGrip = Mathf.Clamp(c2TireGrip, 1.5f, 2.0f);
			tireGripVal = c2TireGrip;
			break;
		case 2:
			c3TireGrip += 0.1f;
			c3TireGrip = Mathf.Round(c3TireGrip * 100) / 100;
			c3TireGrip = Mathf.Clamp(c3TireGrip, 1.5f, 2.0f);
			tireGripVal = c3TireGrip;
			break;
		case 3:
			c4TireGrip += 0.1f;
			c4TireGrip = Mathf.Round(c4TireGrip * 100) / 100;
			c4TireGrip = Mathf.Clamp(c4TireGrip, 1.5f, 2.0f);
			tireGripVal = c4TireGrip;
			break;
		} 
		
		SetVehicleTireGrip(carNumber, tireGripVal);
		
		SetTotalCash(-300);
	}
	//******************************************************
	// Set Vehicle Front Tire Grip
	//******************************************************
	public void SetVehicleTireGrip(int carNumber, float grip)
	{
		// All grip values are stored under the "carfrontgrip_" prefix plus the car index.
		PlayerPrefs.SetFloat("carfrontgrip_" + carNumber, grip);
	}
	//******************************************************
	// Get Vehicle Front Tire Grip
	//******************************************************
	public float GetVehicleTireGrip(int carNumber)
	{
		return PlayerPrefs.GetFloat("carfrontgrip_" + carNumber);
	}
	
	//******************************************************
	// Update Vehicle Braking Power
	//******************************************************
	public void UpdateVehicleBrakeData(int carNumber)
	{
		// Adds 0.5, rounds to one decimal and clamps to 1.0 to 3.5 for every car. Starting at 1.0,
		// five purchases reach 3.5: 1.5, 2.0, 2.5, 3.0, 3.5.
		float brakePower = 0f;
		switch(carNumber)
		{
		case 0:
			c1BrakePower += 0.5f;
			c1BrakePower = Mathf.Round(c1BrakePower * 10) / 10;
			c1BrakePower = Mathf.Clamp(c1BrakePower, 1.0f, 3.5f);
			brakePower = c1BrakePower;
			break;
		case 1:
			c2BrakePower += 0.5f;
			c2BrakePower = Mathf.Round(c2BrakePower * 10) / 10;
			c2BrakePower = Mathf.Clamp(c2BrakePower, 1.0f, 3.5f);
			brakePower = c2BrakePower;
			break;
		case 2:
			c3BrakePower += 0.5f;
			c3BrakePower = Mathf.Round(c3BrakePower * 10) / 10;
			c3BrakePower = Mathf.Clamp(c3BrakePower, 1.0f, 3.5f);
			brakePower = c3BrakePower;
			break;
		case 3:
			c4BrakePower += 0.5f;
			c4BrakePower = Mathf.Round(c4BrakePower * 10) / 10;
			c4BrakePower = Mathf.Clamp(c4BrakePower, 1.0f, 3.5f);
			brakePower = c4BrakePower;
			if(brakePower == 0f)
			{
				Debug.LogError("Brake Power Not Set!");
			}
			break;
		}
		
		SetVehicleBrakePower(carNumber, brakePower);
		
		SetTotalCash(-300);
	}	
	//******************************************************
	// Set Vehicle Brake Power
	//******************************************************
	public void SetVehicleBrakePower(int carNumber, float brake)
	{
		// Key is "vehiclebrakepower_" plus the car index.
		PlayerPrefs.SetFloat("vehiclebrakepower_" + carNumber, brake);
	}
	//******************************************************
	// Get Vehicle Brake Power
	//******************************************************
	public float GetVehicleBrakePower(int carNumber)
	{
		return PlayerPrefs.GetFloat("vehiclebrakepower_" + carNumber);
	}
	//******************************************************
	// Set Car Unlocked
	//******************************************************
	public void SetCarUnlocked(int carNumber)
	{
		// Marks the car as owned and takes 25000. It does not check the balance itself;
		// PurchaseCar does that first.
		PlayerPrefsX.SetBool("carpurchased_" + carNumber, true);
		SetTotalCash(-25000);
	}
	//******************************************************
	// Get Car Unlocked
	//******************************************************
	public bool GetCarUnlocked(int carNumber)
	{
		return PlayerPrefsX.GetBool("carpurchased_" + carNumber);
	}
	
	//******************************************************
	// Set Weapon Unlocked
	//******************************************************
	public void SetWeaponUnlocked()
	{
		// Marks the weapon as owned and takes 5000 through SetTotalCash.
		PlayerPrefsX.SetBool("weaponpurchased", true);
		SetTotalCash(-5000);
	}
	//******************************************************
	// Get Weapon Unlocked
	//******************************************************
	public bool GetWeaponUnlocked()
	{
		return PlayerPrefsX.GetBool("weaponpurchased");
	}
	
	//******************************************************
	// Update Ammo Amount 
	//******************************************************
	public void UpdateAmmoAmount(int amount)
	{
		// Adds a signed amount and then bounds the result. Above ammoMaxAmount it is capped and
		// the infinite flag is set; otherwise it is floored at 0 and the flag is cleared. With a
		// cap of 99, 97 + 3 = 100 is capped to 99 and sets the flag. But 96 + 3 = 99 is not above
		// the cap, so the flag stays false.
		ammoAmount +=  amount;
		
		if(ammoAmount > ammoMaxAmount)
		{
			ammoAmount = ammoMaxAmount;
			purchasedInfiniteAmmo = true;
		}
		else
		{
			if(ammoAmount <= 0)
			{
				ammoAmount = 0;
			}
			purchasedInfiniteAmmo = false;
		}
		
		// Saved on every call, so GetAmmoAmount always reads the bounded value.
		PlayerPrefs.SetInt("ammoamount", ammoAmount);
		
	}
	
	//******************************************************
	// Set Ammo Amount 
	//******************************************************
	public void SetAmmoAmount()
	{
		// Each purchase adds 3 rounds for 300 cash. Once the cap has set purchasedInfiniteAmmo,
		// further calls add nothing and charge nothing.
		if(purchasedInfiniteAmmo)
			return;
		
		UpdateAmmoAmount(3);
		SetTotalCash(-300);
	}
	//******************************************************
	// Get Ammo Amount 
	//******************************************************
	public int GetAmmoAmount()
	{
		return PlayerPrefs.GetInt("ammoamount");
	}
	
	//******************************************************
	// Set Track Unlocked
	//******************************************************
	public void SetTrackUnlocked(int trackNumber)
	{	
		// Track unlock costs the same 25000 as a car.
		PlayerPrefsX.SetBool("trackpurchased_" + trackNumber, true);
		SetTotalCash(-25000);
	}
	//******************************************************
	// Get Track Unlocked
	//******************************************************
	public bool GetTrackUnlocked(int trackNumber)
	{
		return PlayerPrefsX.GetBool("trackpurchased_" + trackNumber);
	}
	
	
	//******************************************************
	// Add in total cash
	//******************************************************
	public void SetTotalCash(int amount)
	{
		// Despite its name this adds a signed amount: positive values earn and negative values
		// spend. The total never drops below 0, so 200 plus -300 saves 0.
		totalCash += amount;
		if(totalCash < 0)
		{
			totalCash = 0;
		}
		
		//Save to PlayerPrefs
		PlayerPrefs.SetInt("totalcash", totalCash);
	}
	//******************************************************
	// Get Total Cash
	//******************************************************
	public int GetTotalCash()
	{
		// Reads the saved total, which matches totalCash as long as all changes go through
		// SetTotalCash.
		return PlayerPrefs.GetInt("totalcash");
	}
	//******************************************************
	// Set Track Cash
	//******************************************************
	public void SetTrackCash(int amount)
	{	//Save to PlayerPrefs
		// Overwrites the stored value, unlike SetTotalCash, which adds to it.
		PlayerPrefs.SetInt("trackcash", amount);
	}
	//******************************************************
	// Get Track Cash
	//******************************************************
	public int GetTrackCash()
	{
		return PlayerPrefs.GetInt("trackcash");
	}
	
	
	//******************************************************
	// Set Car Position
	//******************************************************
	public void SetCarPosition(int position)
	{	//Save to PlayerPrefs
		PlayerPrefs.SetInt("carposition", position);
	}
	//******************************************************
	// Get Car Position
	//******************************************************
	public int GetCarPosition()
	{
		return PlayerPrefs.GetInt("carposition");
	}
	
	//******************************************************
	// Set Game Track
	//******************************************************
	public void SetGameTrack(int trackNumber)
	{	
		PlayerPrefs.SetInt("gametrack", trackNumber);
	}
	//******************************************************
	// Get Game Track
	//******************************************************
	public int GetGameTrack()
	{
		return PlayerPrefs.GetInt("gametrack");
	}
	//******************************************************
	// Set Game Car
	//******************************************************
	public void SetGameCar(int carNumber)
	{	
		// Index of the car to race with. GarageManager stores 0 here whenever the car being shown
		// is locked.
		PlayerPrefs.SetInt("gamecar", carNumber);
	}
	//******************************************************
	// Get Game Car
	//******************************************************
	public int GetGameCar()
	{
		return PlayerPrefs.GetInt("gamecar");
	}
	//******************************************************
	// Set Remove Ads
	//******************************************************
	public void SetRemoveAds(bool doAds)
	{	
		// Passing true saves the no-ads flag that Start checks.
		PlayerPrefsX.SetBool("noads", doAds);
	}
	//******************************************************
	// Get Remove Ads
	//******************************************************
	public bool GetRemoveAds()
	{
		return PlayerPrefsX.GetBool("noads");
	}
	//******************************************************
	// Load Garage
	//******************************************************
	public void LoadGarage()
	{
		// Each scene load runs as a coroutine on this persistent object, so the delay still
		// completes while the calling scene is being replaced.
		StartCoroutine(LoadGarageLevel());
	}
	IEnumerator LoadGarageLevel()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("Garage");
	}
	//******************************************************
	// Load Menu
	//******************************************************
	public void LoadMenu()
	{
		StartCoroutine(LoadMenuLevel());
	}
	IEnumerator LoadMenuLevel()
	{
		// The menu waits half a second; the other scene loads wait one second.
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Menu");
	}
	
	//******************************************************
	// Load TrackSelect
	//******************************************************
	public void LoadTrackSelect()
	{
		StartCoroutine(LoadTrackSelectLevel());
	}
	IEnumerator LoadTrackSelectLevel()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("TrackSelect");
	}
	
	//******************************************************
	// Load Race
	//******************************************************
	public void LoadRace()
	{
		// Track 1 always loads. Tracks 2 and 3 load only when unlocked. Any other stored track, or
		// a locked one, starts no load, so the call does nothing.
		if(GetGameTrack() == 1)
		{
			StartCoroutine(LoadRaceLevel("Urban_Scene_01"));		
		}
		if(GetGameTrack() == 2 && GetTrackUnlocked(2))
		{
			StartCoroutine(LoadRaceLevel("Urban_Scene_02"));
		}
		if(GetGameTrack() == 3 && GetTrackUnlocked(3))
		{
			StartCoroutine(LoadRaceLevel("Urban_Scene_03"));
		}
	}
	IEnumerator LoadRaceLevel(string theTrack)
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel(theTrack);
	}
	
	//******************************************************
	// Load Score
	//******************************************************
	public void LoadLeaderBoard()
	{
		StartCoroutine(OnLoadLeaderBoard());
	}
	IEnumerator OnLoadLeaderBoard()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("ScoresTable");
	}
	
	//******************************************************
	// Load Store
	//******************************************************
	public void LoadStore()
	{
		StartCoroutine(OnLoadStore());
	}
	IEnumerator OnLoadStore()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("Store");
	}
}
