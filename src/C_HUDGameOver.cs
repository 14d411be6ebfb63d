/*
 * Game over panel that switches to level selection and plays the button sound.
 */
using UnityEngine;

[RequireComponent (typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDGameOver : MonoBehaviour {
	public static C_HUDGameOver I = null;

	[HideInInspector]
	public PanelTween PT;


	void OnEnable() {
		I = this;

		PT = GetComponent<PanelTween>();
	}

	public void LoadLevelSelection() {
		// Ratings and lock icons are refreshed before the levels panel fades in, so it shows the
		// current saved progress.
		C_HUDLevels.I.SetLevelGroupRateState();
		C_HUDLevels.I.SetLevelGroupLockState();

		UIManager.I.FadeInContainers (C_HUDLevels.I.PT);
		UIManager.I.FadeOutContainers (I.PT);

		AudioManager.I.PlayAudios (A_CLIPButton.I.VT);
	}
}
