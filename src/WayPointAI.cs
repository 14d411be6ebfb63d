/*
 * Steers a car along wayPoints in a cycle. Each frame it feeds CarControl.steerInput the heading
 * to the current point and switches to the next point once within distance.
 */
using UnityEngine;

public class WayPointAI : MonoBehaviour {

    public GameObject[] wayPoints;
    public float spd;
    public float distance;
    public int currentPoint;
    bool change = false;
    Vector3 targetPosition;
    CarControl cControl;


	// Use this for initialization
	void Start () {

        targetPosition = wayPoints[currentPoint].transform.position;
        cControl = GetComponent<CarControl>();
	
	}
	
	// Update is called once per frame
	void Update () {

        // The change flag makes the frame after a switch steer toward the new point, so two
        // switches never happen on back-to-back frames.
        if (Vector3.Distance(transform.position, targetPosition) < distance && change == false)
        {

            nextPoint();

        }
        else
        {

            float targetRotation = 0;
            // Heading in radians from the car's forward toward its right. A target straight ahead
            // gives 0.
            Vector3 localTarget = transform.InverseTransformPoint(targetPosition);
            // A local target of (1, 0, 1) gives atan2(1, 1), about 0.785 rad, which is passed to
            // steerInput as is.
            targetRotation = Mathf.Atan2(localTarget.x, localTarget.z);
            cControl.steerInput = targetRotation;
            Debug.DrawRay(transform.position, transform.TransformDirection(new Vector3(Mathf.Sin(targetRotation), 0, Mathf.Cos(targetRotation))) * 20);
            change = false;

        }

	}

    void nextPoint()
    {

        // With 3 waypoints, index 2 wraps to 0.
        if (currentPoint >= wayPoints.Length - 1)
        {
            currentPoint = 0;
        }
        else {
            currentPoint++;
        }
        targetPosition = wayPoints[currentPoint].transform.position;
        change = true;
    }
}
