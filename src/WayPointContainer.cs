using UnityEngine;

/// <summary>
/// The track's waypoints, in order.
/// </summary>
public class WayPointContainer : MonoBehaviour {
	public WayPoint[] WayPoints;
}
