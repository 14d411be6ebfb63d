/*
 * Runs the post-race results screen. Start swaps the level music for the stats clip and fills the
 * track-cash and award labels. It also shows one level panel and one car model, chosen by
 * GameManager's track and car indices. ScrollFlashBar then steps the scroll bar down five rows
 * with a countdown sound and counts the total up through CR_ShowFinalScore. It stores the total
 * with SetTotalCash and shows either the post button or the tip. The remaining handlers call
 * FadeInAudios with the button clip and change scene.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class StatsManager : MonoBehaviour 
{
	public GameObject postButton;
	public UILabel trackCash;
	public UILabel carPosition;
	public UILabel awardCash;
	public UILabel totalCash;
	public UILabel tip;
	public GameObject[] levelPanels;
	public GameObject[] cars;
	public Transform scrollBar;
	
	private int tCash;
	private int aCash;
	
	// Use this for initialization
	void Start () 
	{
        // Both stay hidden until ScrollFlashBar has finished counting and picks which one to show.
        postButton.SetActive(false);
        tip.gameObject.SetActive(false);

        AudioManager.I.FadeOutAudios(A_CLIPLevel1.I.VT);
        AudioManager.I.FadeOutAudios(A_CLIPLevel2.I.VT);
        AudioManager.I.FadeOutAudios(A_CLIPLevel3.I.VT);
        AudioManager.I.FadeInAudios(A_CLIPStats.I.VT);

		tCash = GameManager.I.GetTrackCash();
		trackCash.text = "Cash Collected: " + tCash.ToString() + " $";

		// Positions 0 and 4 both show 4th with no award. Any other unlisted value leaves these two
		// labels unchanged and aCash at its default 0. Awards are 100, 500 and 1000 for 3rd, 2nd
		// and 1st.
		switch(GameManager.I.GetCarPosition())
		{
			case 0:
				carPosition.text = "Position Placed: 4th";
				awardCash.text = "Cash Awarded: 0 $";
                aCash = 0;
			break;
			case 4:
				carPosition.text = "Position Placed: 4th";
				awardCash.text = "Cash Awarded: 0 $";
				aCash = 0;
			break;
			case 3:
				carPosition.text = "Position Placed: 3rd";
				awardCash.text = "Cash Awarded: 100 $";
				aCash = 100;
			break;
			case 2:
				carPosition.text = "Position Placed: 2nd";
				awardCash.text = "Cash Awarded: 500 $";
				aCash = 500;
			break;
			case 1:
				carPosition.text = "Position Placed: 1st";
				awardCash.text = "Cash Awarded: 1000 $";
				aCash = 1000;
			break;
		}

		// Panel 0 is the default, so track values not listed below, including 1, keep it. Track 2
		// maps to panel 1 and track 3 to panel 2. levelPanels needs at least three entries, or
		// these lines throw.
		levelPanels[0].SetActive(true);
		levelPanels[1].SetActive(false);
		levelPanels[2].SetActive(false);

		switch(GameManager.I.GetGameTrack())
		{
			case 0:
				levelPanels[0].SetActive(true);
				levelPanels[1].SetActive(false);
				levelPanels[2].SetActive(false);
			break;
			case 2:
				levelPanels[0].SetActive(false);
				levelPanels[1].SetActive(true);
				levelPanels[2].SetActive(false);
			break;
			case 3:
				levelPanels[0].SetActive(false);
				levelPanels[1].SetActive(false);
				levelPanels[2].SetActive(true);
			break;
		}

		// Every car starts hidden, so a car index outside 0 to 3 leaves none shown. cars needs at
		// least four entries.
		cars[0].SetActive(false);
		cars[1].SetActive(false);
		cars[2].SetActive(false);
		cars[3].SetActive(false);
		
		switch(GameManager.I.GetGameCar())
		{
			case 0:
				cars[0].SetActive(true);
				cars[1].SetActive(false);
				cars[2].SetActive(false);
				cars[3].SetActive(false);
			break;
			case 1:
				cars[0].SetActive(false);
				cars[1].SetActive(true);
				cars[2].SetActive(false);
				cars[3].SetActive(false);
			break;
			case 2:
				cars[0].SetActive(false);
				cars[1].SetActive(false);
				cars[2].SetActive(true);
				cars[3].SetActive(false);
			break;
			case 3:
				cars[0].SetActive(false);
				cars[1].SetActive(false);
				cars[2].SetActive(false);
				cars[3].SetActive(true);
			break;
		}

		totalCash.text = "Total Earnings: 0 $";

        StartCoroutine(ScrollFlashBar());
    }
    
    IEnumerator ScrollFlashBar()
    {
        // Each step moves the bar to the next fixed y position, plays the countdown clip and waits
        // one second. The count-up therefore starts about four seconds after Start.
        scrollBar.localPosition = new Vector3(-256, 175, 0); 
        AudioManager.I.FadeInAudios(A_CLIPCountDown.I.VT);
        yield return new WaitForSeconds(1);
        scrollBar.localPosition = new Vector3(-256, 131, 0);
        AudioManager.I.FadeInAudios(A_CLIPCountDown.I.VT);
        yield return new WaitForSeconds(1);
        scrollBar.localPosition = new Vector3(-256, 85, 0); 
        AudioManager.I.FadeInAudios(A_CLIPCountDown.I.VT);
        yield return new WaitForSeconds(1);
        scrollBar.localPosition = new Vector3(-256, 42, 0); 
        AudioManager.I.FadeInAudios(A_CLIPCountDown.I.VT);
        yield return new WaitForSeconds(1);
        scrollBar.localPosition = new Vector3(-256, -5, 0);
        AudioManager.I.FadeInAudios(A_CLIPCountDown.I.VT);
        yield return StartCoroutine(CR_ShowFinalScore(tCash + aCash, (s) => { totalCash.text = "Total Earnings: " + s + " $"; }));
        
        // This runs only after the count-up has ended, because the yield above waits for that
        // coroutine.
        GameManager.I.SetTotalCash(tCash + aCash);

        // Position 4, or zero collected cash, shows the tip instead of the post button. Position
        // 0, though shown as 4th, gets the post button here when cash was collected.
        if (GameManager.I.GetCarPosition() == 4 || GameManager.I.GetTrackCash() == 0)
        {
            postButton.SetActive(false);
            tip.gameObject.SetActive(true);
        }
        else
        {
            tip.gameObject.SetActive(false);
            postButton.SetActive(true);
        }
    }
    
    public void OnSelectGarageLevel()
    {
        AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
        // The car index is reset to 0 before the garage loads.
        GameManager.I.SetGameCar(0);
        GameManager.I.LoadGarage();
    }
    
    public void OnSelectScoresInput()
    {
        AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
        Application.LoadLevel("ScoresInput");
    }
    
    public void OnSelectRestartRace()
    {
        AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
        GameManager.I.LoadRace();
    }

    private IEnumerator CR_ShowFinalScore( int finalValue, Action<string> onChange )
    {
        float amountLeft = finalValue;
        float current = 0;
        string cacheOfValue = string.Empty;
        while( amountLeft > 0.1f )
        {
            yield return new WaitForEndOfFrame();
            // Each frame adds 2 percent of what is left plus 0.2, so the count moves fast at first
            // and slows near the end. For 1100 the first step adds 22.2. When finalValue is 0 or
            // less the loop never runs.
            var add = amountLeft * 0.02f + 0.2f;
            current += add;
            amountLeft -= add;

            var postGameLabelNewText = current.ToString( "0" );
            if( postGameLabelNewText != cacheOfValue )
            {
                onChange.Invoke( postGameLabelNewText );
            }

            // The chord clip is started again whenever it is not playing, so it repeats for as
            // long as the count runs.
            if (!A_CLIPChord.I.VT.CheckPlayingAudio())
            {
                AudioManager.I.FadeInAudios(A_CLIPChord.I.VT);
            }
        }
        // The exact value is reported last, because current can stop up to 0.1 short or overshoot
        // by part of the last step.
        onChange.Invoke( finalValue.ToString( "0" ) );
    }
    
    public void OnSelectMoreGames()
    {
        AudioManager.I.FadeInAudios(A_CLIPButton.I.VT);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleDeveloper");
    }
}
