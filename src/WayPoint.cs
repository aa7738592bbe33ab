using UnityEngine;

/// <summary>
/// A waypoint trigger on the track, with the way camera's place for it.
/// </summary>
public class WayPoint : MonoBehaviour {
	public int wpIndex;
	public GameObject CamRef;
}
