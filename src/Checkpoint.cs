using UnityEngine;

public class Checkpoint : MonoBehaviour {
	
	public int checkpointCounter;

	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Ignored until the countdown has started; the entering collider's own object must carry
    /// CarPosition, not a parent.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        //if the game hasnt started yet, dont declare the race started
        if (!TrackManager.Instance.countDownStarted)
            return;

        //checks the colliders that are relevant to the activity occuring in our race
        if (other.transform.tag == "Vehicle" ||
            other.transform.tag == "PlayerCollider")
        {
            other.GetComponent<CarPosition>().UpdateCarPosition(checkpointCounter, other.transform.tag);
        }
    }
}
