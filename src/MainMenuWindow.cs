using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainMenuWindow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Raises the play button click event.
	/// </summary>
	public void OnClickPlayButton(){
		// Load the next scene
		StartCoroutine(ClickedPlayButton());
	}

	/// <summary>
	/// Each click starts its own coroutine, so several clicks within the second each load the
	/// scene.
	/// </summary>
	IEnumerator ClickedPlayButton(){
		// Wait for 1 sec
		yield return new WaitForSeconds(1f);

		// Load the level called Garage given that add it to build settings
		Application.LoadLevel("Garage");
	}
}
