using UnityEngine;
using System.Collections;

public class TrackManager : MonoBehaviour {
	public static TrackManager Instance = null;

	[HideInInspector]
	public bool countDownStarted;
	[HideInInspector]
	public int playerLap;


	void OnEnable() {
		Instance = this;
	}

	// The race opens when the three-second countdown ends; Checkpoint ignores every car before that.
	IEnumerator Start() {
		yield return new WaitForSeconds(3.0f);
		countDownStarted = true;
	}

	public void UpdatePlayerLap() {
		playerLap++;
	}
}
