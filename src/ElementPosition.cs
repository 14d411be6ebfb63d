/*
 * Reads the local y once at start, adds offsetDifference when GameManager reports ads removed, and
 * writes the position back with local z set to zero.
 */
using UnityEngine;

public class ElementPosition : MonoBehaviour
{
	public float yPos;
	public float offsetDifference = 52f;

    // Use this for initialization
    void Start()
    {
        yPos = transform.localPosition.y;
        if(GameManager.I.GetRemoveAds())
        {
        	yPos = transform.localPosition.y + offsetDifference;
        } 
        transform.localPosition = new Vector3(transform.localPosition.x,yPos,0);
    }
}
