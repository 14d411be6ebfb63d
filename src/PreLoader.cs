/*
 * Fills a loading bar and then loads the Menu scene, in one of two ways picked by
 * CurrentBuildDevice. For Web, Update polls the stream progress of the Urban_Scene_01 level every
 * frame. For Mobile, Start runs MobileLoadBar, a timed animation that does not depend on any real
 * loading. Both paths end in WaitToLoad, which waits the given seconds and then loads Menu.
 */
using System.Collections;
using UnityEngine;

public class PreLoader : MonoBehaviour {
	private float percentage;
	private float perc;

	// Progressbar
	public UILabel progressTitle;
	public UILabel progressPercent;
	public UISlider progressBar;
	
	private float sliderDuration = 12f;
	private float progress = 0.0f;
	private float startTime;
	public enum DeviceType
	{
		Web,
		Mobile
	}
	public DeviceType CurrentBuildDevice;

	// Use this for initialization
	void Start ()
	{
		if(CurrentBuildDevice == DeviceType.Mobile)
		{
			StartCoroutine(MobileLoadBar());
		}
	}

	public void Update () 
	{
		if(CurrentBuildDevice == DeviceType.Web)
		{
			DownloadGame();
		}
	}

	private void DownloadGame()
	{
        percentage = Application.GetStreamProgressForLevel("Urban_Scene_01") * 100.0f;
		
		perc = Mathf.RoundToInt(percentage);
		
		progressBar.value = Application.GetStreamProgressForLevel("Urban_Scene_01");
		progressPercent.text = perc.ToString();
		
		// Once this is reached, WaitToLoad starts once and polling stops.
		if(percentage >= 100)
		{
			StartCoroutine(WaitToLoad(0.5f));
			enabled = false;
		}
	}
	
	// Loading ABar
	IEnumerator MobileLoadBar()
	{
		yield return new WaitForSeconds(2);
		startTime = Time.time;
		while (true)
		{
			sliderDuration = 0;
			// A new duration from 62 to 123 seconds is drawn every frame, because the integer
			// Random.Range excludes its max. SmoothStep takes progress as its own start, so the
			// bar eases toward 1, and the loop exits once it reaches 0.99.
			sliderDuration = Random.Range(62, 124);
			float t = (Time.time - startTime)/sliderDuration;
			progress = Mathf.SmoothStep(progress, 1, t );
			
			progressBar.value = progress;
			// Show %
			progressPercent.text = Mathf.Round(progressBar.value * 100).ToString() + " %";
			
			if(progressBar.value >= 0.99f)
			{
				break;
			}
			yield return new WaitForEndOfFrame();
		}
		
		// The bar is snapped to exactly 1 and "100 %", since the loop stops just short of that.
		progressBar.value = 1;
		progressPercent.text = "100 %";
		StartCoroutine(WaitToLoad(0.5f));
	}
	IEnumerator WaitToLoad(float amount)
	{
		yield return new WaitForSeconds (amount);
		Application.LoadLevel("Menu");
	}
	
	public void OnSelectMoreGames()
    {
        AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleDeveloper");
    }
}
