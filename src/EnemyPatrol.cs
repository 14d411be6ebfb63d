/*
 * Moves the enemy's NavMeshAgent through the child transforms of Enemy.pathParent. Start collects
 * those nodes, waits for Enemy to finish initializing, then heads for the first node. Each frame,
 * once the enemy is within 2 units of the current node, the index advances by the loop or
 * ping-pong rule. The agent is then sent on at once or after an idle delay. Chase and attack pause
 * and resume it through StopExecution and StartExecution.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyPatrol : MonoBehaviour
{
	public bool Execute { get; set; }
	
	Transform tfm;
	int direction = 1;
	public int currentWaypoint;
	bool isInDelay;

	List<Transform> nodes = new List<Transform>();

	Enemy npc;
	
	// Use this for initialization
	IEnumerator Start()
	{		
		Execute = false;
		isInDelay = false;
		tfm = transform;
        npc = GetComponent<Enemy>();
        Transform[] tempNodes = npc.pathParent.GetComponentsInChildren<Transform>();
        foreach (Transform TFM in tempNodes)
        {
            // GetComponentsInChildren also returns the parent itself, so it is left out of the
            // node list.
            if (TFM != npc.pathParent.transform)
            {
                nodes.Add(TFM);
            }
        }

        while (!npc.enemyInitialized)
        {
            yield return null;
        }
		npc.agent.destination = nodes[0].position;
		npc.behavior = Enemy.BehaviorList.PATROL;
		Execute = true;		
	}
	
	void Update()
	{
		if(Execute)
		{
			if(GetDistanceToTarget() < 2f)
			{			
				switch(npc.patrolType)
				{
					case Enemy.PatrolType.LOOP:
						LoopPath();
						break;
					case Enemy.PatrolType.PINGPONG:
						PingPongPath();
						break;
				}
			
				if(npc.doesDelayAtPosition)
				{
					if(!isInDelay) StartCoroutine("DelayAtTarget");
				}
				else
				{
					npc.agent.destination = nodes[currentWaypoint].position;
				}				
			}
		}
	}	
	
	float GetDistanceToTarget()
	{
		return Vector3.Distance(nodes[currentWaypoint].position, tfm.position);
	}
	
	void LoopPath()
	{
		currentWaypoint++;
		// With 4 nodes, index 3 advances to 4 and wraps back to 0.
		if(currentWaypoint == nodes.Count)
		{
			currentWaypoint = 0;
		}
	}
	
	void PingPongPath()
	{
		if(direction == 1)
		{
			currentWaypoint++;
			// With 3 nodes, index 2 goes to 3 and flips direction, and the second block runs in
			// the same call and brings it back to 2; a later arrival then moves it to 1.
			if(currentWaypoint == nodes.Count) direction = -1;
		}
		if(direction == -1)
		{
			currentWaypoint--;
			if(currentWaypoint == 0) direction = 1;
		}		
	}
	
	IEnumerator DelayAtTarget()
	{
		isInDelay = true;
		npc.behavior = Enemy.BehaviorList.IDLE;
		
		yield return new WaitForSeconds(npc.delayAtPositionTime);
		npc.behavior = Enemy.BehaviorList.PATROL;
		npc.agent.destination = nodes[currentWaypoint].position;
		isInDelay = false;
	}

	public void StopExecution()
	{
		Execute = false;
		StopCoroutine("DelayAtTarget");
		npc.behavior = Enemy.BehaviorList.IDLE;
		isInDelay = false;
	}
	
	public void StartExecution()
	{
		npc.behavior = Enemy.BehaviorList.PATROL;
		npc.agent.destination = nodes[currentWaypoint].position;
		isInDelay = false;
		Execute = true;
	}

}
