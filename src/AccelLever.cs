using UnityEngine;

/// <summary>
/// The cab's throttle lever; in the drive view its position, 0 to 1 as the player drags it, is the
/// throttle.
/// </summary>
public class AccelLever : MonoBehaviour {
	public float Position;
	void Awake()
	{
		TrainController.instance.AccelLiver = this;
	}
	void Update()
	{
		TrainController.instance.Accel = Position;
	}
	public void RepositionLiver()
	{
		Position = TrainController.instance.Accel;
	}
}
