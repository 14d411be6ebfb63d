/*
 * Level display panel registered as the static I; SetGameLevel writes the level number into the
 * assigned child label as plain digits.
 */
using UnityEngine;

[RequireComponent (typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDShowLevel : MonoBehaviour {
	public static C_HUDShowLevel I = null;

	[HideInInspector]
	public PanelTween PT;

	public UILabel childGameLevelDigits;


	void OnEnable() {
		I = this;

		PT = GetComponent<PanelTween>();
	}

	public void SetGameLevel(int level) {
		childGameLevelDigits.text = level.ToString();
	}
}
