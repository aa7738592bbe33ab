using UnityEngine;

/// <summary>
/// A station's stop trigger; a fuel station stops the train without counting as a station.
/// </summary>
public class ParkingSpot : MonoBehaviour {
	public bool FuelStation;
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "EngineCollider") {
			if (FuelStation) {
				TrainController.instance.FuelStationArrived (this);
			} else {
				TrainController.instance.StationArrived (this);
			}
		}
	}
}
