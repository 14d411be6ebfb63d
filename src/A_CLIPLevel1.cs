using UnityEngine;

[RequireComponent (typeof(VolumeTween), typeof(TweenVolume))]
public class A_CLIPLevel1 : MonoBehaviour {
	public static A_CLIPLevel1 I = null;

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
