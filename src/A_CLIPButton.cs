/*
 * Publishes the enabled component through I; every frame its VolumeTween's Volume becomes 0 when
 * "noaudio" is set, otherwise 1.
 */
using UnityEngine;

[RequireComponent (typeof(VolumeTween), typeof(TweenVolume))]
public class A_CLIPButton : MonoBehaviour {
	public static A_CLIPButton I = null;

	[HideInInspector]
	public VolumeTween VT;


	void OnEnable() {
		I = this;

		VT = GetComponent<VolumeTween>();
	}

	void Update () {
		VT.Volume = PlayerPrefsX.GetBool("noaudio") ? 0 : 1;
	}
}
