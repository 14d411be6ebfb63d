// Stand-in for the vehicle physics package's CarControl: it only holds the driver's inputs; no physics are run.
using UnityEngine;

public class CarControl : MonoBehaviour
{
    public float steerInput;
    public float motorInput;
    public float brakeInput;
    public float handbrakeInput;
    public int gearInput;
}
