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

        // change blocks a second advance in the frame after nextPoint, so each arrival moves the
        // index only once before steering resumes.
        if (Vector3.Distance(transform.position, targetPosition) < distance && change == false)
        {

            nextPoint();

        }
        else
        {

            float targetRotation = 0;
            // World heading in radians, measured from +Z toward +X. A target straight ahead on +Z
            // gives 0.
            targetRotation = -Mathf.Atan2(transform.position.z - targetPosition.z, transform.position.x - targetPosition.x) - Mathf.PI * 0.5f;
            cControl.steerInput = targetRotation;
            Debug.DrawRay(transform.position, new Vector3(Mathf.Sin(targetRotation), 0, Mathf.Cos(targetRotation)) * 20);
            change = false;

        }

	}

    void nextPoint()
    {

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
