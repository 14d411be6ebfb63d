/*
 * A mute toggle that saves its state under the "noaudio" preference, shows offSprite while muted,
 * and tells AudioManager to enable or disable all audio.
 */
using UnityEngine;

[RequireComponent(typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDVolumeOnOff : MonoBehaviour
{
	public static C_HUDVolumeOnOff I = null;
	[HideInInspector]
	public PanelTween PT;
  public GameObject offSprite;
	[HideInInspector]
	public bool toggle;

	private void OnEnable()
	{
		I = this;
    PT = GetComponent<PanelTween>();
  }

  // Use this for initialization
  void Start()
  {
    // Restores the saved flag, so toggle and offSprite match the earlier session; toggle true
    // means muted.
    if(!PlayerPrefsX.GetBool("noaudio"))
    {
      offSprite.SetActive(false);
      toggle = false;
    }else{
      offSprite.SetActive(true);
      toggle = true;
    }
  }

  public void ToggleAudioVolume()
	{
    toggle = !toggle;
    // FadeInAudios runs on every press, before the new muted state is saved and applied.
    AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
    if(toggle) {
      OnVolumeOff();
    } else {
      OnVolumeOn();
    }
  }

  private void OnVolumeOn()
  {
    PlayerPrefsX.SetBool("noaudio",false);
    offSprite.SetActive(false);
    AudioManager.I.EnableAllAudios();
  }

  private void OnVolumeOff()
  {
    PlayerPrefsX.SetBool("noaudio",true);
    offSprite.SetActive(true);
    AudioManager.I.DisableAllAudios();
  }
}
