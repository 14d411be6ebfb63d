/*
 * Shows the saved best streak in a label and, when triggered, plays a button animation and sound,
 * then restores the panel's 0.8 horizontal scale once the animation stops.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDShowBestStreak : MonoBehaviour {
	public static C_HUDShowBestStreak I = null;

	[HideInInspector]
	public PanelTween PT;

	public UILabel gameStreakDigit;
	private Animation animButton;

    private void OnEnable() {
		I = this;

		PT = GetComponent<PanelTween>();

		if (gameStreakDigit == null) {
			Debug.LogError ("Please drag and drop your Best Streak UILabel");
		}
	}

	void Start () {
		gameStreakDigit.text = C_HUDLevels.I.GetGameBestStreak().ToString();
		animButton = GetComponent<Animation> ();
		// RewindAnim restores this same 0.8 x-scale after each animation, undoing whatever scale
		// the clip leaves behind.
		transform.localScale = new Vector3 (0.8f, 1, 1);
	}

	public void SetGameBestStreak(int amount) {
		gameStreakDigit.text = amount.ToString();
	}

	public void TriggerButtonAnimation() {
		animButton.Play ();
		AudioManager.I.PlayAudios (A_CLIPBestLevel.I.VT);
		StartCoroutine (RewindAnim());
	}
	
	IEnumerator RewindAnim() {
		// Polls each frame until the Animation component stops playing.
		while(animButton.isPlaying) {
			yield return new WaitForEndOfFrame();
		}
		
		transform.localScale = new Vector3 (0.8f, 1, 1);
	}
}
