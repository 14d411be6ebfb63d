using UnityEngine;

[RequireComponent (typeof(VolumeTween), typeof(TweenVolume))]
public class A_CLIPMenu : MonoBehaviour {
	public static A_CLIPMenu I = null;

	[HideInInspector]
	public VolumeTween VT;


	void OnEnable() {
		I = this;

		VT = GetComponent<VolumeTween>();
	}

	void Update () {
		// Writes the volume every frame: 0 while "noaudio" is set, otherwise 1.
		VT.Volume = PlayerPrefsX.GetBool("noaudio") ? 0 : 1;
	}
}
