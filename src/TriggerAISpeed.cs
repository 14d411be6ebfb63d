/*
 * Per-node throttle and brake values that the AI applies while heading there.
 */
using UnityEngine;

public class TriggerAISpeed : MonoBehaviour {

	public float carThrottleSpeed;
	public float carBrakeSpeed;
}
