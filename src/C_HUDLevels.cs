/*
 * Builds the level-selection panel from its child UIButtons and keeps per-level lock state, star
 * ratings and the best streak in PlayerPrefs. Start gathers and sorts the buttons and writes
 * defaults on the first run, then a coroutine waits for maxLevelCounter to reach the button count
 * before showing the first tab and enabling the toggles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

[RequireComponent (typeof(PanelTween), typeof(TweenAlpha))]
public class C_HUDLevels : MonoBehaviour {
	public static C_HUDLevels I = null;
	
	[HideInInspector]
	public PanelTween PT;

	private UIToggle[] tempToggles;
	private TabContents[] tempTabContents;

	public List <GameObject> levelButtons = new List<GameObject>();
	public int setDefaultLocked;

	[HideInInspector]
	public bool buttonsInitialized;

	[HideInInspector]
	public int maxLevelCounter;
	private int maxLevels;


    private void OnEnable() {
		I = this;

		PT = GetComponent<PanelTween>();
	}

	// Use this for initialization
	void Awake () {
		buttonsInitialized = false;
		maxLevelCounter = 0;
	}

	void Start() {
		UIButton[] tempObjectsToList = GetComponentsInChildren<UIButton>();

		tempToggles = gameObject.GetComponentsInChildren<UIToggle>();
		tempTabContents = gameObject.GetComponentsInChildren<TabContents>();

		//Fill objects to list.
		for (int i = 0; i < tempObjectsToList.Length; i++) {
			levelButtons.Add(tempObjectsToList[i].gameObject);
		}
		
		maxLevels = levelButtons.Count;

		//Order them by the number in their name.
		levelButtons = levelButtons.OrderBy (go => int.Parse (go.name.Substring (7))).ToList ();

		// GetInt returns 0 when the key is absent, so defaults are written only on the first run,
		// after which the flag is set to 1.
		if (PlayerPrefs.GetInt("locked") == 0) {
			PlayerPrefs.SetInt("locked", 1);
			
			//Set default values to all levels.
			for (int i = 0; i < levelButtons.Count; i++) {
				LevelButton tempScript = levelButtons[i].GetComponent<LevelButton>();
				int tempButtonFileNumber = tempScript.GetButtonLevel();
				SetValuesDefault(tempButtonFileNumber);
			}
		}

		buttonsInitialized = true;

		StartCoroutine (SetToggleContentsDefault());
	}

	IEnumerator SetToggleContentsDefault() {
		// Nothing in this class raises maxLevelCounter, so this polls once per frame until other
		// code has counted every level; with zero buttons it passes at once.
		while (maxLevelCounter < maxLevels) {
			yield return new WaitForEndOfFrame();
		}

		// Only the first tab's contents stay active.
		for (int i = 0; i < tempTabContents.Length; i++) {
			if (i != 0) {
				tempTabContents[i].gameObject.SetActive(false);
			} else {
				tempTabContents[0].gameObject.SetActive(true);
			}
		}

		for (int i = 0; i < tempToggles.Length; i++) {
			tempToggles[i].enabled = true;
		}
	}

	public int GetMaxLevels() {
		return maxLevels;
	}

	public void SetGameLevelUnLocked(int levelNumber) {
		// Keys are "level" plus the number, for example "level4"; true means locked.
		PlayerPrefsX.SetBool ("level" + levelNumber, false); //Forever false.
	}

	public bool GetGameLevelLocked(int levelNumber) {
		return PlayerPrefsX.GetBool ("level" + levelNumber);
	}

	public void SetLevelGroupLockState() {
		for (int i = 0; i < levelButtons.Count; i++) {
			// Only buttons whose GameObject is active are updated.
			if (levelButtons [i].gameObject.activeSelf) {
				LevelButton tempScript = levelButtons [i].GetComponent<LevelButton> ();
				int tempButtonFileNumber = tempScript.GetButtonLevel ();
				tempScript.lockSprite.SetActive (GetGameLevelLocked (tempButtonFileNumber));
			}
		}
	}

	public void SetLevelGroupRateState() {
		for (int i = 0; i < levelButtons.Count; i++) {
			if (levelButtons [i].gameObject.activeSelf) {
				LevelButton tempScript = levelButtons [i].GetComponent<LevelButton> ();
				int levelRateNumber = GetGameLevelRating (tempScript.GetButtonLevel ());

				// All three stars are cleared, then the first levelRateNumber are lit; for example
				// rating 2 lights sprites 0 and 1, and a rating above the sprite count would
				// throw.
				for (int j = 0; j < 3; j++) {
					tempScript.levelRateSprites [j].SetActive (false);
				}

				for (int j = 0; j < levelRateNumber; j++) {
					tempScript.levelRateSprites [j].SetActive (true);
				}
			}
		}
	}

	public void SetGameBestStreak(int bestStreak) {
		PlayerPrefs.SetInt("streak", bestStreak);
	}

	public int GetGameBestStreak() {
		return PlayerPrefs.GetInt("streak");
	}

	public void SetGameLevelRating(int levelNumber, int levelScore) {
		PlayerPrefs.SetInt("level" + levelNumber + "score", levelScore);
	}

	public int GetGameLevelRating(int levelNumber) {
		return PlayerPrefs.GetInt("level" + levelNumber + "score");
	}

	public void SetValuesDefault(int levelNumber) {
		// Level 0 starts unlocked and every other level locked; each level gets a rating of 3 and
		// the streak resets to 0.
		if (levelNumber == 0) {
			PlayerPrefsX.SetBool ("level" + levelNumber, false); //Forever false.
		} else {
			PlayerPrefsX.SetBool ("level" + levelNumber, true); //Forever true, until user unlock all levels.
		}

		PlayerPrefs.SetInt ("level" + levelNumber + "score", 3);
		PlayerPrefs.SetInt ("streak", 0);
	}	
}
