using UnityEngine;

/// <summary>
/// Has no behaviour; the empty start and update methods do nothing.
/// </summary>
public class TabContents : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
