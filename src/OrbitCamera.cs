using UnityEngine;

/// <summary>
/// The menu's camera orbiting the shown train; a change of DiffValue sets it moving.
/// </summary>
public class OrbitCamera : MonoBehaviour {
	public Vector3 DiffValue;
}
