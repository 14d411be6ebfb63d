using UnityEngine;

/// <summary>
/// Rotate the object to the selected target(Vector3 or transform).
/// </summary>
public class RotateTo : MonoBehaviour {
	/// <summary>
	/// The selected type.
	/// </summary>
	public enum TargetType{TRANSFORM, VECTOR3};
	
	/// <summary>
	/// The type.
	/// </summary>
	public TargetType tType;
	
	/// <summary>
	/// The transform target.
	/// </summary>
	public Transform tTarget;
	
	/// <summary>
	/// The position target.
	/// </summary>
	public Vector3 tPosition;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(tType == TargetType.TRANSFORM ? tTarget.position : tPosition);
	}
}
