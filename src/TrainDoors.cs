using UnityEngine;

/// <summary>
/// The train's doors; once the passengers have stepped in, the doors can be closed.
/// </summary>
public class TrainDoors : MonoBehaviour {
	public GameObject[] Doors;
	public GameObject Passengers;
	public float BoardingTime = 2;
	public void OpenDoor()
	{
		SetDoors (false);
	}
	public void CloseDoor()
	{
		SetDoors (true);
	}
	void SetDoors(bool closed)
	{
		for (int i = 0; i < Doors.Length; i++) {
			Doors [i].SetActive (closed);
		}
	}
	public void StepIn()
	{
		Invoke ("Boarded", BoardingTime);
	}
	void Boarded()
	{
		Passengers.SetActive (true);
		TrainController.instance.DoorCanbeClosed = true;
		TrainController.instance.ShowDoorButton ();
	}
	public void StepOut()
	{
		Passengers.SetActive (false);
	}
}
