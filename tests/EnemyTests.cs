/*
 * Tests for enemy behaviour. Each test builds an enemy with a movement, sensing and attack mode,
 * then advances it with Watch in fixed 0.02-second frames and checks its behaviour, agent
 * destination, speed and playing clip. Watch adds a value to the behaviours, waypoints and strikes
 * fields only when it changes, so each test can assert the order of transitions rather than
 * frame-by-frame values. The target transform is shared: a test moves it into sense or attack
 * range and later back out to drive the enemy between modes.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Enemy AI.
public class EnemyTests : SceneTest
{
    /// <summary>
    /// The factory puts this target at (50,0,50), far outside the 6-unit sense range of an enemy at
    /// the origin, so no sense or attack mode fires until a test moves it closer.
    /// </summary>
    private readonly Transform target = new GameObject("Player").transform;
    /// <summary>
    /// Holds behaviours in the order they first appeared; a repeated value is stored again only
    /// after some other behaviour came between.
    /// </summary>
    private readonly List<Enemy.BehaviorList> behaviours = new List<Enemy.BehaviorList>();
    private readonly List<int> waypoints = new List<int>();
    /// <summary>
    /// Counts starts of a strike, meaning frames where isInStrike went from false to true, not
    /// frames spent striking.
    /// </summary>
    private int strikes;

    /// <summary>
    /// Builds an enemy at the origin with an agent, four named clips and three path nodes, then
    /// sets the modes passed in. Path children are created in order, so waypoint indices 0, 1 and 2
    /// mean (0,0,5), (5,0,5) and (5,0,0).
    /// </summary>
    private Enemy Enemy(Enemy.BehaviorMove move, Enemy.BehaviorSense sense, Enemy.BehaviorAttack attack)
    {
        target.position = new Vector3(50, 0, 50);
        GameObject go = new GameObject("Enemy");
        Animation animation = go.AddComponent<Animation>();
        go.AddComponent<NavMeshAgent>();
        Enemy enemy = go.AddComponent<Enemy>();
        enemy.idleAnimation = Clip(animation, "idle", 1f);
        enemy.moveAnimation = Clip(animation, "walk", 1f);
        enemy.chaseAnimation = Clip(animation, "run", 1f);
        enemy.attackAnimation = Clip(animation, "attack", 0.8f);
        // Every clip plays at speed 1, so each clip's length is its play time; the attack clip
        // runs 0.8 seconds.
        enemy.idleAnimationSpeed = enemy.moveAnimationSpeed = enemy.chaseAnimationSpeed = enemy.attackAnimationSpeed = 1f;
        enemy.behaveMove = move;
        enemy.behaveSense = sense;
        enemy.behaveAttack = attack;
        enemy.moveSpeed = 2f;
        enemy.chaseSpeed = 4f;
        enemy.chaseRetreatSpeed = 0.5f;
        enemy.senseTarget = enemy.attackTarget = target;
        enemy.senseRange = 6f;
        enemy.attackRange = 2f;
        enemy.wanderRadius = 5f;
        enemy.pathParent = new GameObject("Path").transform;
        foreach (Vector3 node in new[] { new Vector3(0, 0, 5), new Vector3(5, 0, 5), new Vector3(5, 0, 0) })
        {
            GameObject point = new GameObject("Node");
            point.transform.parent = enemy.pathParent;
            point.transform.position = node;
        }
        return enemy;
    }

    /// <summary>
    /// Registers the clip on the Animation under its own name, so IsPlaying(name) and
    /// aController[name] can find it later.
    /// </summary>
    private static AnimationClip Clip(Animation animation, string name, float length)
    {
        AnimationClip clip = new AnimationClip { name = name, length = length };
        animation.AddClip(clip, name);
        return clip;
    }

    // Runs frames, noting each change of behaviour and patrol waypoint and each strike begun.
    private void Watch(Enemy enemy, float seconds)
    {
        // Runs about seconds / 0.02 frames. Because this is float division, the frame count can be
        // one more than the exact quotient.
        for (int i = 0; i < seconds / 0.02f; i++)
        {
            // The components are looked up again on each frame and null-checked, so Watch works
            // whether or not the enemy has them.
            EnemyPatrol patrol = enemy.GetComponent<EnemyPatrol>();
            EnemyAttack attack = enemy.GetComponent<EnemyAttack>();
            // Reads the strike flag before the frame runs, so a strike is counted once, on the
            // frame it starts.
            bool striking = attack != null && attack.isInStrike;
            Run(0.02f);
            if (!striking && attack != null && attack.isInStrike) strikes++;
            // Records the behaviour only if it differs from the last one recorded.
            if (behaviours.Count == 0 || behaviours[behaviours.Count - 1] != enemy.behavior) behaviours.Add(enemy.behavior);
            if (patrol != null && (waypoints.Count == 0 || waypoints[waypoints.Count - 1] != patrol.currentWaypoint)) waypoints.Add(patrol.currentWaypoint);
        }
    }

    [Fact]
    public void PatrolWalksItsNodesInALoopPlayingTheMoveClip()
    {
        // With sensing and attack off, the enemy can only patrol. After 0.1 s it heads for node 0
        // at moveSpeed 2 while playing the walk clip.
        Enemy enemy = Enemy(global::Enemy.BehaviorMove.PATROL, global::Enemy.BehaviorSense.NONE, global::Enemy.BehaviorAttack.NONE);
        enemy.patrolType = global::Enemy.PatrolType.LOOP;
        Watch(enemy, 0.1f);
        Assert.Equal(global::Enemy.BehaviorList.PATROL, enemy.behavior);
        Assert.Equal(new Vector3(0, 0, 5), enemy.agent.destination);
        Assert.Equal(2f, enemy.agent.speed);
        Assert.True(enemy.aController.IsPlaying("walk"));
        Watch(enemy, 12f);
        // The first six recorded waypoints show LOOP going from node 2 back to node 0 rather than
        // reversing.
        Assert.Equal(new[] { 0, 1, 2, 0, 1, 2 }, waypoints.GetRange(0, 6));
    }

    [Fact]
    public void PingPongTurnsBackAtTheEndsAndIdlesForItsDelayAtEachNode()
    {
        // PINGPONG with a 1-second stop at each node. The asserts at 2 s expect it to be idle
        // there, with agent speed 0 and the idle clip playing.
        Enemy enemy = Enemy(global::Enemy.BehaviorMove.PATROL, global::Enemy.BehaviorSense.NONE, global::Enemy.BehaviorAttack.NONE);
        enemy.patrolType = global::Enemy.PatrolType.PINGPONG;
        enemy.doesDelayAtPosition = true;
        enemy.delayAtPositionTime = 1f;
        Watch(enemy, 2f);
        Assert.Equal(global::Enemy.BehaviorList.IDLE, enemy.behavior);
        Assert.Equal(0f, enemy.agent.speed);
        Assert.True(enemy.aController.IsPlaying("idle"));
        Watch(enemy, 20f);
        // 0, 1, 2, 1, 0, 1 shows the route turning back at both ends instead of jumping from 2 to
        // 0.
        Assert.Equal(new[] { 0, 1, 2, 1, 0, 1 }, waypoints.GetRange(0, 6));
    }

    [Fact]
    public void WanderPicksPointsOnTheGroundAroundHome()
    {
        // A 100 by 1 by 100 box centred at y = -0.5 has its top face at y = 0. Wander points
        // placed on the ground should therefore have y = 0.
        GameObject ground = new GameObject("Ground");
        ground.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
        ground.transform.position = new Vector3(0, -0.5f, 0);
        Enemy enemy = Enemy(global::Enemy.BehaviorMove.WANDER, global::Enemy.BehaviorSense.NONE, global::Enemy.BehaviorAttack.NONE);
        // Home is (3,0,3). Each destination is checked to lie within the 5-unit wanderRadius of
        // it.
        enemy.transform.position = new Vector3(3, 0, 3);
        HashSet<Vector3> targets = new HashSet<Vector3>();
        // Takes 200 samples 0.1 s apart, 20 seconds in all, and expects at least 3 distinct
        // destinations.
        for (int i = 0; i < 200; i++)
        {
            Watch(enemy, 0.1f);
            targets.Add(enemy.agent.destination);
            Assert.Equal(0f, enemy.agent.destination.y, 4);
            Assert.InRange(Vector3.Distance(enemy.agent.destination, new Vector3(3, 0, 3)), 0f, 5f);
        }
        Assert.Equal(global::Enemy.BehaviorList.WANDER, enemy.behavior);
        Assert.InRange(targets.Count, 3, 200);
        // Exactly one SnapObject may exist once all points have been picked.
        Assert.Single(Object.FindObjectsOfType(typeof(SnapObject)));
    }

    [Fact]
    public void WanderIdlesItsDelayAtEachPointThenPicksTheNext()
    {
        Enemy enemy = Enemy(global::Enemy.BehaviorMove.WANDER, global::Enemy.BehaviorSense.NONE, global::Enemy.BehaviorAttack.NONE);
        enemy.doesDelayAtPosition = true;
        enemy.delayAtPositionTime = 1f;
        // Waits until the enemy idles at a point, then records that point.
        Watch(enemy, 0.1f);
        while (enemy.behavior != global::Enemy.BehaviorList.IDLE) Watch(enemy, 0.02f);
        Vector3 point = enemy.agent.destination;
        // At 0.9 s into the 1-second delay the enemy is still idle and the point is unchanged.
        // After 0.2 s more, about 1.1 s in total, a new point has been chosen.
        Watch(enemy, 0.9f);
        Assert.Equal(global::Enemy.BehaviorList.IDLE, enemy.behavior);
        Assert.Equal(point, enemy.agent.destination);
        Watch(enemy, 0.2f);
        Assert.NotEqual(point, enemy.agent.destination);
    }

    [Fact]
    public void ChaseRetreatGivesUpAfterItsTimeIdlesAndGoesBackToItsPatrol()
    {
        Enemy enemy = Enemy(global::Enemy.BehaviorMove.PATROL, global::Enemy.BehaviorSense.CHASE_RETREAT, global::Enemy.BehaviorAttack.NONE);
        enemy.doesChaseTime = true;
        enemy.chaseRetreatTime = 1f;
        enemy.chaseStopDelay = 1f;
        // Lets the patrol start first, then puts the target 4 units away, inside senseRange 6.
        Watch(enemy, 0.5f);
        target.position = enemy.transform.position + new Vector3(4, 0, 0);
        Watch(enemy, 0.1f);
        Assert.Equal(global::Enemy.BehaviorList.CHASE_RETREAT, enemy.behavior);
        Assert.Equal(target.position, enemy.agent.destination);
        Assert.True(enemy.aController.IsPlaying("run"));
        // During the chase the EnemyPatrol component is paused, not removed.
        Assert.False(enemy.GetComponent<EnemyPatrol>().Execute);
        // Moving the target back out of range lets chaseRetreatTime of 1 s and chaseStopDelay of 1
        // s run out within the next 3 s.
        target.position = new Vector3(50, 0, 50);
        Watch(enemy, 3f);
        // The full transition list: an initial idle, patrol, the chase, an idle for the stop
        // delay, then patrol again.
        Assert.Equal(new[] { global::Enemy.BehaviorList.IDLE, global::Enemy.BehaviorList.PATROL, global::Enemy.BehaviorList.CHASE_RETREAT, global::Enemy.BehaviorList.IDLE, global::Enemy.BehaviorList.PATROL }, behaviours);
        Assert.True(enemy.GetComponent<EnemyPatrol>().Execute);
    }

    [Fact]
    public void ChaseFollowsTheTargetAtChaseSpeed()
    {
        Enemy enemy = Enemy(global::Enemy.BehaviorMove.WANDER, global::Enemy.BehaviorSense.CHASE, global::Enemy.BehaviorAttack.NONE);
        enemy.chaseStopDistance = 1f;
        enemy.chaseRetreatTime = 1f;
        // The target starts 5 units away, inside sense range, so the chase starts at once.
        target.position = new Vector3(5, 0, 0);
        Watch(enemy, 0.5f);
        Assert.Equal(global::Enemy.BehaviorList.CHASE, enemy.behavior);
        Assert.Equal(4f, enemy.agent.speed);
        Assert.Equal(1f, enemy.agent.stoppingDistance);
        Assert.False(enemy.GetComponent<EnemyWander>().Execute);
        // At chaseSpeed 4 for 0.5 s the enemy covers about 2 units, so x is expected between 1.5
        // and 2.5.
        Assert.InRange(enemy.transform.position.x, 1.5f, 2.5f);
    }

    [Fact]
    public void AttackStopsTurnsToTheTargetStrikesItsTimesThenPatrolGoesOn()
    {
        Enemy enemy = Enemy(global::Enemy.BehaviorMove.PATROL, global::Enemy.BehaviorSense.NONE, global::Enemy.BehaviorAttack.ATTACK_TIMES);
        enemy.attackTimes = 2;
        Watch(enemy, 0.5f);
        // Puts the target 1.5 units away, inside attackRange 2, and records where the enemy stands
        // one frame later.
        target.position = enemy.transform.position + new Vector3(1.5f, 0, 0);
        Watch(enemy, 0.02f);
        Vector3 stop = enemy.transform.position;
        Watch(enemy, 1f);
        // The attack clip is set to play once on layer 2.
        Assert.Equal(WrapMode.Once, enemy.aController["attack"].wrapMode);
        Assert.Equal(2, enemy.aController["attack"].layer);
        // The enemy does not move while attacking; its behaviour reads IDLE, and it turns to
        // within 15 degrees of the target.
        Assert.Equal(stop, enemy.transform.position);
        Assert.Equal(global::Enemy.BehaviorList.IDLE, enemy.behavior);
        Assert.InRange(Vector3.Angle(enemy.transform.forward, target.position - stop), 0f, 15f);
        Assert.True(enemy.aController.IsPlaying("attack"));
        Watch(enemy, 1.5f);
        // With attackTimes 2, exactly two strike starts occur. After that the attack component
        // stops and patrol resumes.
        Assert.Equal(2, strikes);
        Assert.Equal(global::Enemy.BehaviorList.PATROL, enemy.behavior);
        Assert.False(enemy.GetComponent<EnemyAttack>().Execute);
    }
}
