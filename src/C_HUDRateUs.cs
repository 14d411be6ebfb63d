/*
 * Rate-us panel whose two link buttons open the same web page and whose close button fades the
 * panel out.
 */
using UnityEngine;

[RequireComponent (typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDRateUs : MonoBehaviour {
	public static C_HUDRateUs I = null;


	[HideInInspector]
	public PanelTween PT;

	[HideInInspector]
	public int rateUsCounter;


    private void OnEnable() {
		I = this;

		PT = GetComponent<PanelTween>();
	}

	public void ClickedMoreGames() {
		Application.OpenURL ("http://www.sample-studio.example"); 
	}

	public void ClickedRateUs() {
		Application.OpenURL ("http://www.sample-studio.example"); 
	}

	/// <summary>
	/// Fades only this panel; no other panel is faded in.
	/// </summary>
	public void OnClickedClose() {
		UIManager.I.FadeOutContainers (I.PT);
	}
}
