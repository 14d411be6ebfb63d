/*
 * Message panel that shows text set by other code in its first child UILabel.
 */
using UnityEngine;

[RequireComponent (typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDMessages : MonoBehaviour {
	public static C_HUDMessages I = null;

	[HideInInspector]
	public PanelTween PT;

	private UILabel label;


    private void OnEnable() {
		I = this;

		PT = GetComponent<PanelTween>();
	}

	void Start () {
		label = GetComponentInChildren<UILabel> ();
	}

	/// <summary>
	/// label is assigned in Start, so it is still null before Start runs.
	/// </summary>
	public void SetMessageText(string txt) {
		label.text = txt;
	}
}
