using UnityEngine;
using System;

/// <summary>
/// Le decimos a un objeto que quede su centro como icono en el editor.
/// </summary>
[System.Serializable]
public class GizmoDraw : MonoBehaviour
{
	/// <summary>
	/// En this enum we have differents shapes, thi only refers to the gizmo, not to the object.
	/// </summary>
	public enum Shape {SPHERE, CUBE, CUBETRANSFORMSCALE};
	
	/// <summary>
	/// The selected gizmo's shape.
	/// </summary>
	public Shape shape;
	
	/// <summary>
	/// Gizmo's color.
	/// </summary>
	public Color gizmoColor;
	
	/// <summary>
	/// The size of the gizmo.
	/// </summary>
	public float size = 0.5f;

	/// <summary>
	/// Draw the gizmo icon and change its color.
	/// </summary>
	void OnDrawGizmos()
	{
		// Gizmos.color is shared drawing state, so it is set before the switch for every shape
		// below.
		Gizmos.color = gizmoColor;
		
		// A shape value outside these three cases draws nothing.
		switch(shape)
		{
		case Shape.SPHERE:
			Gizmos.DrawWireSphere(transform.position, size);
			break;
		case Shape.CUBE:
			Gizmos.DrawWireCube(transform.position, new Vector3(size,size,size));
			break;
		case Shape.CUBETRANSFORMSCALE:
			// Uses localScale and ignores size, so any scaling from parent objects is not
			// reflected.
			Gizmos.DrawWireCube(transform.position, new Vector3(transform.localScale.x,transform.localScale.y,transform.localScale.z));
			break;
		}	
	}
}
