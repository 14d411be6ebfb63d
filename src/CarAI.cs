/*
 * Drives a CarControl along tagged path nodes: each frame it steers toward the current node and
 * takes throttle and brake from that node's TriggerAISpeed. Reaching within 4 units advances to
 * the next node, wrapping to the first; a node more than 5 units to either side makes it jump to
 * the nearest node.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof (CarControl))]
public class CarAI : MonoBehaviour
{

    public enum DriveState
    {
	    FORWARD,
	    REVERSE,
	    STOPPED,
	    BACKWARDS
    }

    public Transform pathContainer;
    private Transform[] path;
    public List<Transform> pathTFMs;
    private float nodeDistance;
    public int counter;
    public float detectRadius = 6.0f;
    private Transform tfm;
    private CarControl m_CarControl;     // Reference to car we are controlling

    
    private int m_targetGear = 1;

    private List<TriggerAISpeed> aiControl;

    private void Awake()
    {
	    tfm = transform;
        m_CarControl = GetComponent<CarControl>();
    }

    private void Start()
    {
        // Includes pathContainer itself and all its descendants; only those tagged PathNode are
        // kept below.
        path = pathContainer.GetComponentsInChildren<Transform>();

        pathTFMs = new List<Transform>();
        aiControl = new List<TriggerAISpeed>();

        for (int i = 0; i < path.Length; ++i)
        {
            if (path[i].tag == ("PathNode"))
            {
                pathTFMs.Add(path[i]);
                // aiControl stays index-aligned with pathTFMs, so counter selects both a node and
                // its speed settings.
                aiControl.Add(path[i].GetComponent<TriggerAISpeed>());
            }
        }
        
    }

    private void Steer(float turnSpeed, float turnAmount)
    {
	    m_CarControl.steerInput = Mathf.MoveTowards(m_CarControl.steerInput, turnAmount, turnSpeed * Time.deltaTime);
    }

    private void Drive(float throttle, float brake, float throttleChangeSpeed)
    {
        // With speed 3, motorInput changes by at most 3 per second, about 0.05 per frame at 60
        // fps; brake is applied at once.
        m_CarControl.motorInput = Mathf.MoveTowards(m_CarControl.motorInput, throttle, throttleChangeSpeed * Time.deltaTime);
        m_CarControl.gearInput = m_targetGear;
	    m_CarControl.brakeInput = brake;
	    m_CarControl.handbrakeInput = 0;
    }


    private void SteerTowardsTarget(Vector3 target)
    {
        // The target in local space gives its bearing: Atan2(x, z) is 0 straight ahead and
        // positive to the right, so a target at local (1, 0, 1) gives 45 degrees and a steer
        // target of 0.25.
        Vector3 objectDirection = tfm.InverseTransformPoint(target);
        float angle = Mathf.Atan2(objectDirection.x, objectDirection.z) * Mathf.Rad2Deg;

        // Within one degree of straight ahead, steering is left unchanged.
        if (angle > 1 && angle < 180)
            Steer(1, angle / 180);

        else if (angle < -1 && angle > -180)
            Steer(1, angle / 180);

    }

    private void Update()
    {

        
        SteerTowardsTarget(pathTFMs[counter].position);

        Drive(aiControl[counter].carThrottleSpeed, aiControl[counter].carBrakeSpeed, 3f);

        nodeDistance = Vector3.Distance(pathTFMs[counter].position, transform.position);


        Vector3 temp = tfm.TransformDirection(Vector3.right);
        Vector3 dir = pathTFMs[counter].position - tfm.position;
        // The right axis is unit length, so dotprod is the node's sideways offset in world units;
        // a node 6 units to the left gives -6.
        float dotprod = Vector3.Dot(temp, dir);

        //If we're close to the checkpoints update the current one
        if (nodeDistance < 4f)
        {
            counter++;

            if (counter >= pathTFMs.Count)
            {
                counter = 0;
            }
        }


        //If for some reason we skip a checkpoint, recalculate one
        else if(dotprod < -5.0f || dotprod > 5.0f)
        {
            counter = GetNearestNodeIndex();
        }

    }

    int GetNearestNodeIndex()
    {
        float distanceToNearestNode = Mathf.Infinity;
        int nearestNodeIndex = 0;

        for (int i = 0; i < pathTFMs.Count; i++)
        {
            Vector3 diff = pathTFMs[i].position;
            float curDistance = (diff - transform.position).sqrMagnitude;
            if (curDistance < distanceToNearestNode)
            {
                distanceToNearestNode = curDistance;
                nearestNodeIndex = i;
            }
        }

        return nearestNodeIndex;
    }



}
