using UnityEngine;

[RequireComponent (typeof(VolumeTween), typeof(TweenVolume))]
public class A_CLIPLevel2 : MonoBehaviour {
	public static A_CLIPLevel2 I = null;

	[HideInInspector]
	public VolumeTween VT;

	
	void OnEnable() {
		I = this;

		VT = GetComponent<VolumeTween>();
	}

	void Update () {
		// Volume follows the "noaudio" flag each frame, 0 when set and 1 otherwise.
		VT.Volume = PlayerPrefsX.GetBool("noaudio") ? 0 : 1;
	}
}
