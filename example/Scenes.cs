// The engine's part: builds in code the objects that the game's first scenes hold.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    // The objects of the scene built last, in the order they were made.
    public static readonly List<GameObject> Current = new List<GameObject>();

    // The objects kept across loads: GameManager, AudioManager with an audio object per clip class, UIManager.
    public static void BuildKept()
    {
        new GameObject("GameManager").AddComponent<GameManager>();
        GameObject audio = new GameObject("AudioManager");
        audio.AddComponent<AudioManager>();
        Clip<A_CLIPMenu>(audio);
        Clip<A_CLIPButton>(audio);
        Clip<A_CLIPStats>(audio);
        Clip<A_CLIPLevel1>(audio);
        Clip<A_CLIPLevel2>(audio);
        Clip<A_CLIPLevel3>(audio);
        Clip<A_CLIPLevelLocked>(audio);
        Clip<A_CLIPGoal>(audio);
        Clip<A_CLIPSupport>(audio);
        Clip<A_CLIPBestLevel>(audio);
        Clip<A_CLIPCountDown>(audio);
        Clip<A_CLIPChord>(audio);
        new GameObject("UIManager").AddComponent<UIManager>();
    }

    // An audio object: its AudioSource, a TweenVolume that waits to be begun, the VolumeTween, then the clip class.
    public static T Clip<T>(GameObject parent) where T : MonoBehaviour
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.parent = parent.transform;
        go.AddComponent<AudioSource>();
        go.AddComponent<TweenVolume>().enabled = false;
        go.AddComponent<VolumeTween>();
        return go.AddComponent<T>();
    }

    // Builds the scene that a load names, where it is one of the scenes built here.
    public static void Build(string level)
    {
        Current.Clear();
        if (level == "Menu") Make("MenuManager").AddComponent<MenuManager>();
        if (level == "Garage") BuildGarage();
    }

    public static GameObject Make(string name)
    {
        GameObject go = new GameObject(name);
        Current.Add(go);
        return go;
    }

    public static T Widget<T>(string name) where T : Component
    {
        return Make(name).AddComponent<T>();
    }

    // The garage: its manager, the widgets and objects its fields name; the max-ammo label fades out and then
    // calls OnTweenComplete.
    public static GarageManager BuildGarage()
    {
        GarageManager garage = Make("GarageManager").AddComponent<GarageManager>();
        garage.epSlider = Widget<UISlider>("EngineSlider");
        garage.tgSlider = Widget<UISlider>("GripSlider");
        garage.brSlider = Widget<UISlider>("BrakeSlider");
        garage.epBuyButton = Make("EngineBuyButton");
        garage.epMaxText = Make("EngineMaxText");
        garage.tgBuyButton = Make("GripBuyButton");
        garage.tgMaxText = Make("GripMaxText");
        garage.brBuyButton = Make("BrakeBuyButton");
        garage.brMaxText = Make("BrakeMaxText");
        garage.noCashPanel = Make("NoCashPanel");
        garage.purchaseCarPanel = Make("PurchaseCarPanel");
        garage.wpBuyButton = Make("WeaponBuyButton");
        garage.wpSoldCheck = Make("WeaponSoldCheck");
        garage.soldWeaponText = Make("WeaponSoldText");
        UILabel maxAmmo = Widget<UILabel>("MaxAmmoLabel");
        maxAmmo.text = "Max ammo";
        TweenAlpha fade = maxAmmo.gameObject.AddComponent<TweenAlpha>();
        fade.to = 0f;
        fade.enabled = false;
        EventDelegate.Set(fade.onFinished, garage.OnTweenComplete);
        garage.maxAmmoPurchasedLabel = maxAmmo.gameObject;
        garage.lockedCarUpgradeLabel = Make("LockedCarUpgradeLabel");
        garage.carBuyButton = Make("CarBuyButton");
        garage.cubara = Make("Cubara");
        garage.pakas = Make("Pakas");
        garage.atilog = Make("Atilog");
        garage.paralo = Make("Paralo");
        garage.pakas.SetActive(false);
        garage.atilog.SetActive(false);
        garage.paralo.SetActive(false);
        garage.carTitle = Widget<UILabel>("CarTitle");
        garage.lockCarTitle = Widget<UILabel>("LockCarTitle");
        garage.displayTotalCash = Widget<UILabel>("TotalCash");
        garage.displayTotalAmmo = Widget<UILabel>("TotalAmmo");
        return garage;
    }
}
