/*
 * Persists across scene loads and each frame sets its clip volume to 0 when noaudio is saved, else
 * 1.
 */
using UnityEngine;

[RequireComponent (typeof(VolumeTween), typeof(TweenVolume))]
public class A_CLIPGoal : MonoBehaviour {
	public static A_CLIPGoal I = null;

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
