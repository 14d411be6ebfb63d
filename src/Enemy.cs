using UnityEngine;
using System.Collections.Generic;

public class Enemy : MonoBehaviour
{
	/// <summary>
	/// Holds whichever Enemy ran Awake last. With several enemies, the earlier ones are no longer
	/// referenced here.
	/// </summary>
	public static Enemy instance = null;
	
	void Awake()
	{
    	instance = this;
	}
	
	/**
		\enum BehaviorList
		\brief An enumeration used to set current behavior for the AI
	*/
	public enum BehaviorList
	{
		IDLE,
		STATIC,
		PATROL,
		WANDER,
		CHASE,
		CHASE_RETREAT,
		ATTACK,
		ATTACK_TIMES,
		ATTACK_CONTINUOUS,
		DEAD
	}	
	
	/**
		\enum BehaviorIdle
		\brief An enumeration used to set the idling behavior for the AI
	*/
	public enum BehaviorIdle
	{
		NONE,
		STATIC,
		IDLE
	}	

	/**
		\enum BehaviorMove
		\brief An enumeration used to set the movement behavior for the AI
	*/
	public enum BehaviorMove
	{
		NONE, 
		PATROL, 
		WANDER
	}	

	/**
		\enum BehaviorSense
		\brief An enumeration used to set the NPC's sense ability to chase a target
	*/
	public enum BehaviorSense
	{
		NONE, 
		CHASE, 
		CHASE_RETREAT
	}	

	/**
		\enum BehaviorAttack
		\brief An enumeration used to set the NPC's ability to attack their target
	*/
	public enum BehaviorAttack
	{
		NONE, 
		ATTACK_ONCE, 
		ATTACK_TIMES, 
		ATTACK_CONTINUOUS
	}	

	/**
		\enum PatrolType
		\brief An enumeration used to set the NPC's pattern of moving to other nodes in their path
		       For LOOP, the patrolPath follows the list of transforms step by step; if it reaches
		       the final node, it jumps to the first node and continues
		       For PING PONG, the path reverses direction when it reaches either end
	*/
	public enum PatrolType
	{
		PINGPONG,
		LOOP
	}

	/**
		'Defaults' for current behavior, movement speed, animation clips, playback speed
	*/
	public BehaviorList behavior;
	public BehaviorIdle behaveIdle = BehaviorIdle.IDLE;
	public BehaviorMove behaveMove = BehaviorMove.WANDER;

	public List<string> collisionAvoidTags = new List<string> {};

	public AnimationClip idleAnimation;
	public float idleAnimationSpeed;

	public float moveSpeed;
	public AnimationClip moveAnimation;
	public float moveAnimationSpeed;
	public bool doesDelayAtPosition;
	public float delayAtPositionTime;
	public float wanderRadius;
	public Transform pathParent;
	public PatrolType patrolType;

	/**
		'Defaults' for senses, chase ability, behavior and animations
	*/
	public BehaviorSense behaveSense = BehaviorSense.CHASE;
	public float senseRange;
	public Transform senseTarget;
	public float chaseSpeed;
	public AnimationClip chaseAnimation;
	public float chaseAnimationSpeed;
	public float chaseStopDistance;
	public float chaseRetreatSpeed;
	public float chaseStopDelay;
	public bool doesChaseTime;
	public float chaseRetreatTime;
	public float retreatTime;

	/**
		'Defaults' for attack, behavior, animations, frequency
	*/
	public BehaviorAttack behaveAttack = BehaviorAttack.ATTACK_ONCE;
	public AnimationClip attackAnimation;
	public float attackAnimationSpeed;
	public Transform attackTarget;
	public float attackRange;
	public float attackDelay;
	public int attackTimes;
	[HideInInspector] //'Default' for animationcontroller
	public Animation aController;
	[HideInInspector] //'Default' for NavMeshAgent
	public NavMeshAgent agent;
	[HideInInspector] //'Default' for initialization
	public bool enemyInitialized;

	
	void Start()
	{
		// Set the default flag for initialized to false
		enemyInitialized = false;
		
		// Use the Animation component on this object, or else the one on a child
		aController = gameObject.GetComponent<Animation>() == null
		              ? gameObject.GetComponentInChildren<Animation>()
		              : gameObject.GetComponent<Animation>();		
		
		agent = gameObject.GetComponent<NavMeshAgent>();
		agent.acceleration = 20;
		
		// Set Idle Animation Layer and Wrap Modes to repeat the animation
		aController[ idleAnimation.name ].wrapMode = WrapMode.Loop;
        // The idle clip is set up whatever the behaviours, so idleAnimation must always be
        // assigned and present in aController.
        aController[ idleAnimation.name ].layer = 1;		
		if(behaveMove != BehaviorMove.NONE)
		{
			// If the NPC can move at all, loop the move animation
			aController[ moveAnimation.name ].wrapMode = WrapMode.Loop;
        	aController[ moveAnimation.name ].layer = 1;		
		}
		if(behaveAttack != BehaviorAttack.NONE)
		{ 
			// If the NPC can attack, play the attack animation once per strike
        	aController[ attackAnimation.name ].wrapMode = WrapMode.Once;
        	// Layer 2 sits above the looping layer-1 clips, so a strike takes priority over idle
        	// or move while it plays.
        	aController[ attackAnimation.name ].layer = 2;		
		}

		// Check current behavior [Move, Sense or Attack] and apply default functionality			
		switch(behaveMove)
		{
			// The added components wait on enemyInitialized in their Start coroutines. They
			// therefore read settings only after this method finishes, including the ATTACK_ONCE
			// overrides below.
			case BehaviorMove.PATROL:
				this.gameObject.AddComponent<EnemyPatrol>();
				break;
			case BehaviorMove.WANDER:
				this.gameObject.AddComponent<EnemyWander>();
				break;
		}
		if(behaveSense != BehaviorSense.NONE)
		{
			this.gameObject.AddComponent<EnemyChase>();		
		}		
		if(behaveAttack != BehaviorAttack.NONE)
		{
			// 'Default' attack sets radius within attack range and attack once       
			this.gameObject.AddComponent<EnemyAttack>();
			if(behaveAttack == BehaviorAttack.ATTACK_ONCE)
			{
				// ATTACK_ONCE means a single strike, and chase stops at attackRange so the NPC
				// halts where EnemyAttack can begin.
				attackTimes = 1;
				chaseStopDistance = attackRange;
			}
		}
		// Signal that AI is initialized and is ready for next state
		enemyInitialized = true;
	}
	
	void Update()
	{
		// States without a case (STATIC, ATTACK_TIMES, ATTACK_CONTINUOUS, DEAD) leave animation
		// and agent untouched. ATTACK leaves agent speed to EnemyAttack, which sets it to 0.
		switch(behavior)
		{
			case Enemy.BehaviorList.IDLE:
				// 'Default' movement is IDLE
				HandleAnimation(idleAnimation.name, idleAnimationSpeed);
				// Speed 0 holds the agent still while IDLE.
				agent.speed = 0;
				// 1.4 stays below the 2-unit arrival checks in EnemyPatrol and EnemyWander, so
				// arrival registers before the agent stops.
				agent.stoppingDistance = 1.4f;
				break;
			case Enemy.BehaviorList.PATROL:
				// 'Default' movement is PATROL
				HandleAnimation(moveAnimation.name, moveAnimationSpeed);
				agent.speed = moveSpeed;
				agent.stoppingDistance = 1.4f;
				break;
			case Enemy.BehaviorList.WANDER:
				// 'Default' movement is WANDER
				HandleAnimation(moveAnimation.name, moveAnimationSpeed);
				agent.speed = moveSpeed;
				agent.stoppingDistance = 1.4f;
				break;
			case Enemy.BehaviorList.CHASE:
				// 'Default' sensing is CHASE
				HandleAnimation(chaseAnimation.name, chaseAnimationSpeed);
				agent.speed = chaseSpeed;
				// Chase halts at chaseStopDistance. For ATTACK_ONCE this equals attackRange.
				agent.stoppingDistance = chaseStopDistance;
				break;
			case Enemy.BehaviorList.CHASE_RETREAT:
				// Sensing can CHASE_RETREAT if player gets too far away
				HandleAnimation(chaseAnimation.name, chaseAnimationSpeed);
				agent.speed = chaseRetreatSpeed;
				agent.stoppingDistance = 1.4f;
				break;
			case Enemy.BehaviorList.ATTACK:
				// 'Default' attack
				HandleAnimation(attackAnimation.name, attackAnimationSpeed);
				break;
		}	
	}

	public void HandleAnimation(string animationName, float animationSpeed)
	{
		// The clip only starts when it is not already playing. Calling this every frame therefore
		// neither restarts the crossfade nor changes the speed mid-clip.
		if(!aController.IsPlaying(animationName))
		{
			aController[ animationName ].speed = animationSpeed;
			aController.CrossFade(animationName);
		}
	}
	
}
