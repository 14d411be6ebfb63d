using UnityEngine;

public class CarPosition : MonoBehaviour {

	public int position;
	public int finalCheckpoint;
	int lapOffset;
	int currentCheckpoint;
	int lapCounter;

	// Use this for initialization
	void Start () {
		currentCheckpoint = 0;
	}

	public void UpdateCarPosition(int checkpointNumber, string vehicleTag){

		//Update for AI
		if (vehicleTag == "Vehicle") {

				//Increase the lap
				if (checkpointNumber == 1)
						lapCounter++;

				//Update the position of the AI including the lap
				if (checkpointNumber != 0)
						position = lapOffset + lapCounter + checkpointNumber;

				if (checkpointNumber == finalCheckpoint && lapCounter > 0) {

						UpdateTotalLaps ();
				}
		}

		else if (vehicleTag == "PlayerCollider") {

			//We make sure that the checkpoint is not 0 and that the car is going through the right checkpoints,otherwise its just ignored
			if(checkpointNumber != 0 && checkpointNumber-1 == currentCheckpoint){

				// Reached only when this is the next checkpoint in order; checkpoint 1 counts a
				// new player lap.
				if(checkpointNumber == 1)
				{
					TrackManager.Instance.UpdatePlayerLap();
				}

				currentCheckpoint = checkpointNumber;

				// The last checkpoint of tracks 1 to 3 resets the sequence so checkpoint 1 is
				// expected next; these counts must match UpdateTotalLaps.
				switch(GameManager.I.GetGameTrack())
				{
					case 1:
						if(currentCheckpoint == 90)
						{
							currentCheckpoint = 0;
						}
					break;

					case 2:
						if(currentCheckpoint == 161)
						{
							currentCheckpoint = 0;
						}
					break;

					case 3:
						if(currentCheckpoint == 78)
						{
							currentCheckpoint = 0;
						}
					break;

				}

				position = lapOffset + TrackManager.Instance.playerLap + checkpointNumber;
				
				if (checkpointNumber == finalCheckpoint && TrackManager.Instance.playerLap > 0) 
				{
					UpdateTotalLaps ();
				}

			}
        }

	}

	/// <summary>
	/// Example: on track 1 after one full lap lapOffset goes from 0 to 90, so checkpoint 5 on the
	/// next lap scores 90 plus the lap count plus 5.
	/// </summary>
	void UpdateTotalLaps(){

				switch(GameManager.I.GetGameTrack())
				{
				case 1:
						lapOffset+=90;
						break;
						
				case 2:
						lapOffset+=161;
						break;
						
				case 3:
						lapOffset+=78;
						break;
				}
	}
}
