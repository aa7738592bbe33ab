/*
 * Shows the train's 3D turn hint when the engine collider enters.
 */
using UnityEngine;

public class TurnHelpTrigger : MonoBehaviour 
{
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "EngineCollider") {
			TrainController.instance.Scon.TurnHelper3D (true);
		}
	}
}
