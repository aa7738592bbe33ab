/*
 * Measures the train's speed from its engine rigidbody every frame and, once a second, sets the
 * moving sound's pitch and volume to match that speed. It passes door commands to its child
 * objects by broadcast. It also shows or hides its 3D help hints when CanShowHelp is set.
 */
using UnityEngine;

public class TrainSelfControll : MonoBehaviour 
{
	public float CurSpeed;
	public float MaxSpeed = 20;
	public Rigidbody engineRb;
	public static TrainSelfControll instance;
	public bool CanShowHelp;
	public GameObject AccelHelp;
	public GameObject BreakHelp;
	public GameObject TurnHelp;
	AudioSource EngineSource;
	void Awake()
	{
		instance = this;
		// Gives every MoveTrain below this object a reference back to this component.
		MoveTrain[] moveTrains=GetComponentsInChildren<MoveTrain> ();
		for (int i = 0; i < moveTrains.Length; i++) {
			moveTrains [i].Scont = this; 
		}
	}
	// Use this for initialization
	void Start () 
	{
		Debug.Log ("MaxSpeed" + MaxSpeed);
		// First speed check after 2 seconds, then one every second.
		InvokeRepeating("TrackTheSpeed",2,1);
	}
	void Update () 
	{
		// Trains 1 and 2 multiply velocity by 4.5, the others by 5, so 4 units per second reads as
		// 18 or 20.
		if(PlayerPrefs.GetInt("SelTrain")<3)
		{
			CurSpeed = engineRb.velocity.magnitude*4.5f;
		}
		else
		{
			CurSpeed = engineRb.velocity.magnitude*5f;
		}
		// Uses exact float equality, so the value snaps to MaxSpeed only when it lands exactly on
		// MaxSpeed - 3.
		if (CurSpeed == MaxSpeed - 3) {
			CurSpeed = MaxSpeed;
		}
	}
	void TrackTheSpeed()
	{
		// Skipped during station actions. Below 5 the moving sound stops; at higher speeds each
		// band sets pitch and volume, so 45 gives pitch 0.8 and volume 0.5.
		if (!TrainController.instance.inAction) {
			if(CurSpeed<5)
			{
				if(TrainSound.instance.Sources[1].isPlaying)
				{
					TrainSound.instance.StopMovingSound();
					Debug.Log("Stop");
				}
			}
			else
			{
				if(!TrainSound.instance.Sources[1].isPlaying)
				{
					Debug.Log("Stop");
					TrainSound.instance.StartMovingSound();
				}
				if(CurSpeed<30)
				{
					TrainSound.instance.Sources [1].pitch=0.6f;
					TrainSound.instance.Sources [1].volume=0.3f;
				}
				else if(CurSpeed<60)
				{
					TrainSound.instance.Sources [1].pitch=0.8f;
					TrainSound.instance.Sources [1].volume=0.5f;
				}
				else if(CurSpeed<122)
				{
					TrainSound.instance.Sources [1].pitch=1f;
					TrainSound.instance.Sources [1].volume=0.8f;
				}
				else
				{
					TrainSound.instance.Sources [1].pitch=1.1f;
					TrainSound.instance.Sources [1].volume=1f;
				}
			}
		}
	}
	public void OpenAllDoors()
	{
		transform.BroadcastMessage ("OpenDoor");
		transform.BroadcastMessage ("StepIn");
	}
	public void DropThem()
	{
		Debug.Log ("dROPPING");
		transform.BroadcastMessage ("OpenDoor");
		transform.BroadcastMessage ("StepOut");
	}
	public void CloseAllDoors()
	{
		transform.BroadcastMessage ("CloseDoor");
	}
	public void AccelHelper3D(bool enable)
	{
		if (CanShowHelp) {
			AccelHelp.SetActive (enable);
		}
	}
	public void BreakHelper3D(bool enable)
	{
		if (CanShowHelp) {
			BreakHelp.SetActive (enable);
		}
	}
	public void TurnHelper3D(bool enable)
	{
		if (CanShowHelp) {
			TurnHelp.SetActive (enable);
		}
	}
}
