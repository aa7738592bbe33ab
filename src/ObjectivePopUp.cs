using UnityEngine;

/// <summary>
/// The level's objective popup; it holds each level's time and stops, read at CurLevel-1.
/// </summary>
public class ObjectivePopUp : MonoBehaviour {
	public static ObjectivePopUp instance;
	public int[] TotalTime;
	public int[] TotalStops;
	void Awake()
	{
		instance = this;
	}
}
