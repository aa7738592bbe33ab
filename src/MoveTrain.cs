using UnityEngine;

/// <summary>
/// Drives the train's engine toward the throttle's share of MaxSpeed; a frozen train is held still.
/// </summary>
public class MoveTrain : MonoBehaviour {
	public TrainSelfControll Scont;
	public float Acceleration = 5;
	bool frozen;
	void Update()
	{
		if (frozen)
			return;
		float speed = Scont.engineRb.velocity.magnitude;
		float target = TrainController.instance.Accel * Scont.MaxSpeed;
		if (Scont.CurSpeed < target) {
			speed += Acceleration * Time.deltaTime;
		} else if (Scont.CurSpeed > target) {
			speed = Mathf.Clamp (speed - Acceleration * Time.deltaTime, 0, speed);
		}
		Scont.engineRb.velocity = new Vector3 (0, 0, speed);
	}
	public void FreezTrain()
	{
		frozen = true;
		Scont.engineRb.velocity = new Vector3 ();
	}
	public void unFreezTrain()
	{
		frozen = false;
	}
}
