/*
 * Exposes the enabled instance as I, and every Update drives its VolumeTween's Volume to 0 when
 * "noaudio" is on, else 1.
 */
using UnityEngine;

[RequireComponent (typeof(VolumeTween), typeof(TweenVolume))]
public class A_CLIPCountDown : MonoBehaviour {
	public static A_CLIPCountDown I = null;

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
