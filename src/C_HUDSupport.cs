using UnityEngine;

[RequireComponent (typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDSupport : MonoBehaviour {
	public static C_HUDSupport I = null;

	[HideInInspector]
	public PanelTween PT;

	[HideInInspector]
	public int supportCounter;


	void OnEnable() {
		I = this;

		PT = GetComponent<PanelTween>();
	}

	public void OnClickClose() {
		// Fades out only this panel; nothing else is shown in its place.
		UIManager.I.FadeOutContainers (I.PT);
	}
}
