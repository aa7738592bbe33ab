/*
 * Moves WayCamera to the camera point of the waypoint this object last entered, starting at
 * waypoint 0; colliders without a WayPoint component are ignored.
 */
using UnityEngine;

public class TrainWayProgress : MonoBehaviour 
{
	public int curPoint;
	public int TotalPoints;
	public GameObject WayCamera;
	public WayPointContainer WC;
	// Use this for initialization
	void Start () 
	{
		curPoint = 0;
		WayCamera.transform.position = WC.WayPoints [curPoint].CamRef.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<WayPoint>()) {
			curPoint=other.GetComponent<WayPoint>().wpIndex;
			WayCamera.transform.position = WC.WayPoints [curPoint].CamRef.transform.position;
		}
	}
}
