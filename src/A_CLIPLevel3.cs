using UnityEngine;

[RequireComponent (typeof(VolumeTween), typeof(TweenVolume))]
public class A_CLIPLevel3 : MonoBehaviour {
	public static A_CLIPLevel3 I = null;

	[HideInInspector]
	public VolumeTween VT;


	void OnEnable() {
		I = this;

		VT = GetComponent<VolumeTween>();
	}

	void Update () {
		// Rewritten each frame from "noaudio", so only 0 or 1 results here.
		VT.Volume = PlayerPrefsX.GetBool("noaudio") ? 0 : 1;
	}
}
