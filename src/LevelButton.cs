/*
 * Sets up a level button. It collects rating and lock sprites from its child UISprites, waits for
 * C_HUDLevels to finish setup, then shows that level's lock and rating and increments the shared
 * maxLevelCounter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelButton : MonoBehaviour
{
    public GameObject lockSprite;
    public List<GameObject> levelRateSprites = new List<GameObject>();
    IEnumerator Start()
    {
        UISprite[] templrSprites = GetComponentsInChildren<UISprite>();
        for (int i = 0; i < templrSprites.Length; i++)
        {
            // Any child whose name contains "Sprite-" counts as a rating sprite, and they are kept
            // in the order GetComponentsInChildren returns them.
            if (templrSprites[i].gameObject.name.Contains("Sprite-") && templrSprites[i].gameObject != gameObject)
            {
                levelRateSprites.Add(templrSprites[i].gameObject);
            }
            if (templrSprites[i].gameObject.name == "Sprite")
            {
                lockSprite = templrSprites[i].gameObject;
            }
        }

        // Polls once per frame end until buttonsInitialized is set, so the lock and rating lookups
        // below read initialized data.
        while(!C_HUDLevels.I.buttonsInitialized) { yield return new WaitForEndOfFrame(); }
        
    	bool myLevelLocked = C_HUDLevels.I.GetGameLevelLocked(GetButtonLevel());
    	int myLevelRating = C_HUDLevels.I.GetGameLevelRating(GetButtonLevel());
    	if (lockSprite != null) { lockSprite.SetActive(myLevelLocked); }
        for (int i = 0; i < myLevelRating; i++)
        {
            levelRateSprites[i].SetActive(true);
        }

        C_HUDLevels.I.maxLevelCounter++;
    }
    
    public int GetButtonLevel()
    {
        // The level is the text after the first '-', so "Level-12" gives 12.
        string[] toBreak = gameObject.name.Split('-');
        return int.Parse(toBreak[1]);
    }
}
