using UnityEngine;

/// <summary>
/// A train's cameras: the view camera at the current view's pose, and the action camera of a
/// station stop.
/// </summary>
public class CamManager : MonoBehaviour {
	public static CamManager instance;
	public CameraPathAnimator[] ActionCamAnim;
	public GameObject ActionCamera;
	public Transform ViewCamera;
	void Awake()
	{
		instance = this;
	}
	public void SetCam()
	{
		Transform pose = TrainController.instance.CamPoses [(int)TrainController.instance.CurCamView];
		ViewCamera.position = pose.position;
		ViewCamera.rotation = pose.rotation;
	}
	/// <summary>
	/// Boards passengers at a station: the action camera, then the door button.
	/// </summary>
	public void PickupAction()
	{
		TrainController.instance.HideUI ();
		ActionCamera.SetActive (true);
		TrainController.instance.ShowDoorButton ();
	}
	/// <summary>
	/// Drops the passengers at the last station.
	/// </summary>
	public void DropAction()
	{
		TrainController.instance.HideUI ();
		ActionCamera.SetActive (true);
		GetComponent<TrainSelfControll> ().DropThem ();
	}
	public void FinishAction()
	{
		ActionCamera.SetActive (false);
	}
}
