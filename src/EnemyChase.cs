using UnityEngine;
using System.Collections;

public class EnemyChase : MonoBehaviour
{
    // Script for chase behavior used by Enemy instance
    public bool Execute { get; set; }

    Transform tfm;

    float targetDistance;
    bool isInChase;

	EnemyPatrol ePatrol;
	EnemyWander eWander;
    EnemyAttack eAttack;

    // NPC Instance
    Enemy npc;

	IEnumerator Start()
	{
		Execute =  false;
		tfm = transform;
		npc = GetComponent<Enemy>();
		while(!npc.enemyInitialized)
		{
			yield return null;
		}
		ePatrol = npc.GetComponent<EnemyPatrol>();
		eWander = npc.GetComponent<EnemyWander>();
		eAttack = npc.GetComponent<EnemyAttack>();
		Execute = true;
	}
	
    void Update()
    {
        // Chase only runs while execution is enabled
        if(!Execute) return;

		// targetDistance is only refreshed here. InitializeChase sees it update because Execute
		// stays true during the chase.
		targetDistance = Vector3.Distance(npc.senseTarget.position, tfm.position);

		// When NPC is in proximity to target, and not in a chase sequence
		if(targetDistance <= npc.senseRange && !isInChase)
		{
			StartCoroutine("InitializeChase");
		}
	}

	/// <summary>
	/// CHASE ends only near the target. CHASE_RETREAT can also end when chaseTime runs out.
	/// </summary>
	IEnumerator InitializeChase()
	{
		// Start or continue the chase
		isInChase = true;
		
		// Stop other AI execution scripts
		if(ePatrol != null)	ePatrol.StopExecution();
		if(eWander != null)	eWander.StopExecution();
	
		// If it chase ability is set to CHASE_RETREAT, use the times to execute
		float chaseTime;
		
		// Begin or continue chase execution
		if(npc.behaveSense == Enemy.BehaviorSense.CHASE)
		{ 
			npc.behavior = Enemy.BehaviorList.CHASE;
		}
		else
		{ 
			npc.behavior = Enemy.BehaviorList.CHASE_RETREAT;
		}
		
		// While NPC is outside of range needed to stop, continue to move to target
		chaseTime = npc.chaseRetreatTime;
		// The countdown only decreases for CHASE_RETREAT with doesChaseTime; otherwise only
		// distance ends the loop. A chaseRetreatTime of 0 or less ends it on the first pass.
		while(true)
		{
			// If NPC is set to behavior RETREAT_CHASE and the time execution flag is enabled
			// start the time countdown, else continue to use the time to triggers
			if(npc.behavior == Enemy.BehaviorList.CHASE_RETREAT && npc.doesChaseTime && chaseTime > 0) chaseTime -= Time.deltaTime;

			// The destination is refreshed every frame so the agent follows a moving target.
			npc.agent.destination = npc.senseTarget.position;
			
			// Slerp to target
			tfm.rotation = Quaternion.Slerp(tfm.rotation, 
					Quaternion.LookRotation(npc.senseTarget.position - tfm.position), 
					4*Time.deltaTime);

			// Stop the chase when the countdown has run out or the NPC is close enough
			if(chaseTime <= 0 || targetDistance <= npc.chaseStopDistance) break;
			
			yield return new WaitForEndOfFrame();
		}

		// When NPC stopped, the npc will idle until the delay is up, then moves towards its original path
		if(npc.behavior == Enemy.BehaviorList.CHASE_RETREAT)
		{
			npc.behavior = Enemy.BehaviorList.IDLE;
			
			// Stop and delay before returning to original path
			yield return new WaitForSeconds(npc.chaseStopDelay);
	
			// Continue in its original path/wander way	
			if(ePatrol != null)
			{
				npc.behavior = Enemy.BehaviorList.PATROL;
				ePatrol.StartExecution();
			}
			// If both route components exist, wander starts last and behavior ends as WANDER.
			if(eWander != null)
			{
				npc.behavior = Enemy.BehaviorList.WANDER;
				eWander.StartExecution();
			}
		
			// Recover from chase for set time, then flag to resume chase
			yield return new WaitForSeconds(npc.chaseRetreatTime);
            if (eAttack != null)
            {
                eAttack.StartExecution();
            }
			
			isInChase = false;
            Execute = true;
        }
		if(npc.behavior == Enemy.BehaviorList.CHASE)
		{
		    // Plain CHASE clears the flag at once, so Update restarts the chase next frame if the
		    // target is still within senseRange.
		    isInChase = false;
            Execute = true;
		}
	} 

    public void StopExecution()
    {
        Execute = false;
        isInChase = false;
        StopCoroutine("InitializeChase");
    }

    public void StartExecution()
    {
        Execute = true;
        isInChase = false;
    }

    public void OnGameOver()
    {
        StopExecution();

        // Continue in its original path/wander way	
        if (ePatrol != null)
        {
            npc.behavior = Enemy.BehaviorList.PATROL;
            ePatrol.StartExecution();
        }
        if (eWander != null)
        {
            npc.behavior = Enemy.BehaviorList.WANDER;
            eWander.StartExecution();
        }
    }
}
