/*
 * Main menu panel whose play action refreshes level ratings, swaps to the levels panel and plays
 * the button sound.
 */
using UnityEngine;

[RequireComponent (typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDMainMenu : MonoBehaviour {
	public static C_HUDMainMenu I = null;

	[HideInInspector]
	public PanelTween PT;

	
	void OnEnable() {
		I = this;

		PT = GetComponent<PanelTween>();
	}

	public void OnPressPlay() {
		C_HUDLevels.I.SetLevelGroupRateState();

		UIManager.I.FadeOutContainers(I.PT);
		UIManager.I.FadeInContainers(C_HUDLevels.I.PT);

		AudioManager.I.PlayAudios (A_CLIPButton.I.VT);
	}
}
