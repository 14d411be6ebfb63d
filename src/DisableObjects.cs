using UnityEngine;

public class DisableObjects : MonoBehaviour {

	public GameObject theObject;
	private Renderer[] renders;

	// Use this for initialization
	void Start () {

		//Get all renderers among the children of the track
		Component[] comps = theObject.transform.GetComponentsInChildren (typeof(Renderer));
		// Collected once at Start; renderers added later are never toggled.
		renders = new Renderer[comps.Length];
		for (int i=0; i < comps.Length; i++) {
			renders[i] = comps[i] as Renderer;
		}
		
		if (renders == null) {
			renders = new Renderer[0];
		}
	}

	/// <summary>
	/// Any collider entering hides them all and any exit shows them again, with no count of
	/// colliders inside.
	/// </summary>
	void OnTriggerEnter(){

		foreach (Renderer r in renders) {
		
			r.enabled = false;

		}
	}

	void OnTriggerExit(){

		foreach (Renderer r in renders) {
			
			r.enabled = true;
			
		}
	}
}
