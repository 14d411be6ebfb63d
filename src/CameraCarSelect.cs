/*
 * Points the camera at one car as the player cycles through them, wrapping at both ends. The index
 * is static, so it survives the scene change. Selecting a car waits three seconds, then removes
 * the camera and listener, renames the object and loads scene 1. DontDestroyOnLoad keeps this
 * object alive in that scene.
 */
using UnityEngine;
using System.Collections;

public class CameraCarSelect : MonoBehaviour {

	public Transform[] cars;
	public GameObject coverScreen;

	public static int index = 0;
	public static int prevIndex;		//This is used when going from the CarSelect Screen into the Map Screen.

	// Use this for initialization
	void Start () 
	{
		coverScreen = GameObject.FindGameObjectWithTag("CoverScreen");
		DontDestroyOnLoad (this);
	}

	public void OnSelectPrevious(){
		prevIndex = index;
		index--;
		
		if(index < 0)
			index = cars.Length-1;

		TweenCamera();
	}

	public void OnSelectNext(){
		prevIndex = index;
		index++;
		
		if(index == cars.Length)
			index = 0;

		TweenCamera();
	}

	public void TweenCamera(){
		transform.LookAt(cars[index].position);
	}

	public void OnSelectCar(){
		StartCoroutine (SelectCar());
	}

	IEnumerator SelectCar()
	{
		yield return new WaitForSeconds (3f);

		Destroy (GetComponent<Camera> ());
		Destroy (GetComponent<AudioListener> ());
		gameObject.name = "CarSelector";
		prevIndex = index;

		Application.LoadLevel (1);
	}
}
