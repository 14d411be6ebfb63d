using UnityEngine;

[RequireComponent (typeof(VolumeTween), typeof(TweenVolume))]
public class A_CLIPSupport : MonoBehaviour {
	public static A_CLIPSupport I = null;

	[HideInInspector]
	public VolumeTween VT;


	void OnEnable() {
		I = this;
		DontDestroyOnLoad (this);

		VT = GetComponent<VolumeTween>();
	}

	void Update () {
		VT.Volume = PlayerPrefsX.GetBool("noaudio") ? 0 : 1;
	}
}
