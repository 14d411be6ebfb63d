/*
 * Makes the enemy roam around the spot where it stood when initialized. A home node object is left
 * at that spot. Each target is a random point within Enemy.wanderRadius of the home node on the XZ
 * plane, marked by an object with a trigger sphere, and the agent is sent to that object's
 * position. Once within 2 units, the enemy either idles for delayAtPositionTime or picks the next
 * point straight away.
 */
using UnityEngine;
using System.Collections;

public class EnemyWander : MonoBehaviour
{
	public bool Execute { get; set; }
	
	public GameObject homeNode;
	GameObject wpGO;
	Transform tfm;
	Vector3 searchTarget = Vector3.zero;
	float searchTargetDistance;
	bool isInDelay;

	Enemy npc;

	IEnumerator Start () 
	{
		Execute = false;
		tfm = transform;
		npc = GetComponent<Enemy>();

        while(!npc.enemyInitialized)
		{
			yield return null;
		}
		
		isInDelay = false;
		homeNode = new GameObject(gameObject.name + " - Home Node"); ;
		Destroy(homeNode.renderer); homeNode.transform.position = tfm.position;		
				
		// Initialize first target and set behavior
		InitializeHomeTarget();
		npc.behavior = Enemy.BehaviorList.WANDER;
		Execute = true;
	}
		
	void Update () 
	{
		if(Execute)
		{
			// initial distance to target on spawn execution
			searchTargetDistance = Vector3.Distance(searchTarget, tfm.position);
			if(searchTargetDistance < 2)
			{
				// isInDelay keeps a running delay from being restarted, or cut short by a new
				// target.
				if(npc.doesDelayAtPosition && !isInDelay)
				{
					StartCoroutine("DelayAtTarget");
				}
				else if(!isInDelay)
				{
					InitializeHomeTarget();
				}
			}
		}
	}
	
	void InitializeHomeTarget()
	{
		// The Vector2's y holds world z. With home at x 10, z 5, wanderRadius 4 and a unit-circle
		// sample of (0.5, -0.25), the point is x 12, z 4.
		Vector2 temp = new Vector2(homeNode.transform.position.x, homeNode.transform.position.z) + 
					   Random.insideUnitCircle * npc.wanderRadius;

        // Only the latest search point is kept for each wanderer; it goes at once, so the new point is not placed on it.
        if (wpGO != null)
        {
            DestroyImmediate(wpGO);           
        }

		wpGO = new GameObject(gameObject.name + " : SearchPoint");
        wpGO.AddComponent<SphereCollider>();
        wpGO.collider.isTrigger = true;
		// The marker starts at height 20; its final position is whatever
		// ColliderHelper.PlacePrimitiveColliderOnSurface returns for its collider.
		wpGO.transform.position = new Vector3(temp.x, 20, temp.y);
		
		wpGO.transform.position = ColliderHelper.PlacePrimitiveColliderOnSurface(wpGO.transform, wpGO.collider, -0.5f);

		searchTarget = wpGO.transform.position;
		wpGO.AddComponent<SnapObject>();
		npc.agent.destination = wpGO.transform.position;
	}
		
	IEnumerator DelayAtTarget()
	{
		isInDelay = true;
		npc.behavior = Enemy.BehaviorList.IDLE;
		yield return new WaitForSeconds(npc.delayAtPositionTime);
		npc.behavior = Enemy.BehaviorList.WANDER;

		yield return StartCoroutine("InitializeHomeTarget");
		isInDelay = false;	
	}

	public void StopExecution()
	{
		Execute = false;
		StopCoroutine("InitializeHomeTarget");
		StopCoroutine("DelayAtTarget");
	}
	
	public void StartExecution()
	{
		isInDelay = false;
		StartCoroutine("InitializeHomeTarget");
		Execute = true;
	}	
}
