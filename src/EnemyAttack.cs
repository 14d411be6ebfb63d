/*
 * Runs an enemy's attack. Once the Enemy component reports it is initialized, Update measures the
 * distance and facing angle to Enemy.attackTarget each frame. When the target comes within
 * attackRange, it starts InitializeAttack, which halts the chase, patrol and wander components,
 * turns toward the target and starts InitializeStrike coroutines to play the attack animation
 * until the strike count runs out or the target leaves range. The loop reads attackDistance and
 * attackAngle from Update rather than measuring them itself. StartExecution refills the strike
 * count and re-arms the component.
 */
using UnityEngine;
using System.Collections;

public class EnemyAttack : MonoBehaviour
{  
    public bool Execute { get; set; }
    float attackDistance;
    float attackAngle;

    Transform tfm;

    public bool isInAttack = false;
    public bool isInStrike = false;

    EnemyChase eChase;
	EnemyPatrol ePatrol;
	EnemyWander eWander;

    int numAttacks;
    float attackTime;

    Enemy npc;

    // Use this for initialization
    IEnumerator Start()
    {        
		Execute = false;
		tfm = transform;
        npc = GetComponent<Enemy>();
		// Waits for Enemy.Start to finish, because attackTimes and aController are only set there.
		while(!npc.enemyInitialized)
		{
			yield return null;
		}
		
        numAttacks = npc.attackTimes; 		
		ePatrol = npc.GetComponent<EnemyPatrol>();
		eWander = npc.GetComponent<EnemyWander>();
		eChase = npc.GetComponent<EnemyChase>();
		// One full play of the attack clip in seconds, used as the wait after each strike.
		attackTime = npc.aController[ npc.attackAnimation.name ].length;
        Execute = true;        
    }
    
    void Update()
    {
        // Attack only runs while execution is enabled
        if(!Execute) return;

		attackDistance = Vector3.Distance(npc.attackTarget.position, tfm.position);
		attackAngle = Vector3.Angle(npc.attackTarget.position - tfm.position, tfm.forward);

		if(attackDistance <= npc.attackRange && !isInAttack)
		{
			StartCoroutine("InitializeAttack");
		}
	}	
	
	public IEnumerator InitializeAttack()
	{
		// Stop NPC and move to attack status
		npc.agent.speed = 0;
		isInAttack = true;

        // Stop pathing execution until attack is complete, stops futher movement
        if(eChase != null) eChase.StopExecution();
        if(ePatrol != null) ePatrol.StopExecution();
        if(eWander != null) eWander.StopExecution();

		// While NPC has attacks to make
		while(numAttacks > 0)
		{
			// Slerp to position
			tfm.rotation = Quaternion.Slerp(tfm.rotation, 
					Quaternion.LookRotation(npc.attackTarget.position - tfm.position),
					4*Time.deltaTime);

            // If not playing move animation, play it while turning            
			if(!npc.aController.IsPlaying(npc.moveAnimation.name)) 
			{
				npc.HandleAnimation(npc.moveAnimation.name, npc.moveAnimationSpeed);
		    }

			// A strike only starts while the target is within 15 degrees of forward and no attack
			// animation or strike is already running.
			if(attackAngle < 15 && !npc.aController.IsPlaying(npc.attackAnimation.name) && !isInStrike)
			{
				StartCoroutine("InitializeStrike");
				yield return new WaitForSeconds(attackTime);
				// With attackTimes 3, the loop makes three strikes, each followed by an attackTime
				// wait.
				numAttacks--;
			}

            if(attackDistance >= npc.attackRange) break;
            	
            yield return new WaitForEndOfFrame();
		}

		// Attacks complete, resume previous wander or patrol status

		if(ePatrol != null) ePatrol.StartExecution();
		if(eWander != null) eWander.StartExecution();
		if(eChase != null) eChase.StartExecution();
        // ATTACK_ONCE, or an empty strike count, leaves the component switched off until
        // StartExecution is called; otherwise clearing isInAttack lets Update start a new attack.
        if (npc.behaveAttack == Enemy.BehaviorAttack.ATTACK_ONCE || numAttacks <= 0) StopExecution();
        else isInAttack = false;
	}
				
	IEnumerator InitializeStrike()
	{
		isInStrike = true;
        npc.HandleAnimation(npc.attackAnimation.name, npc.attackAnimationSpeed);

        // Delay for set time                
        float startAttackTime = 0;
		while(startAttackTime < attackTime)
		{
			startAttackTime += Time.deltaTime;			
			// The strike can end after a quarter of the clip while the target is in range; a 2 s
			// clip ends after 0.5 s.
			if(attackDistance <= npc.attackRange && startAttackTime > attackTime * 0.25f){ break; }

            yield return new WaitForEndOfFrame();
		}

		isInStrike = false;
	}

	public void StopExecution()
	{
        StopCoroutine("InitializeAttack");
        StopCoroutine("InitializeStrike");
        Execute = false;
		if(ePatrol != null)
		{
			ePatrol.StartExecution();
		}
		if(eWander != null)
		{
			eWander.StartExecution();
		}
		
	}
       
    public void StartExecution()
    {
       // Set the default flag to execute
        numAttacks = npc.attackTimes;
        isInAttack = false;
        isInStrike = false;
        Execute = true;
    }	

    public void OnGameOver()
    {
        StopExecution();
    }
}
