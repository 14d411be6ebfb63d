using UnityEngine;

public static class ColliderHelper {

	/// <summary>
	/// Casts a ray straight down from the transform; a ray starting inside the collider does not hit it. On a hit
	/// the hit point is raised by the collider's half height plus offset; with no hit the transform's position is
	/// returned.
	/// </summary>
	public static Vector3 PlacePrimitiveColliderOnSurface(Transform tfm, Collider collider, float offset) {
		RaycastHit hit;
		if (!Physics.Raycast(tfm.position, Vector3.down, out hit, Mathf.Infinity)) {
			return tfm.position;
		}
		return hit.point + Vector3.up * (collider.bounds.extents.y + offset);
	}
}
