using UnityEngine;
using System;

/// <summary>
/// Attach this script to an object and he will snap to a surface when the trampoline applies an explotion.
/// </summary>
[System.Serializable]
public class SnapObject : MonoBehaviour {
	/// <summary>
	/// The offset.
	/// </summary>
	public float offset;
	/// <summary>
	/// The angle of the object.
	/// </summary>
	public bool angle;
}
