/*
 * Runs one train level, from scene load to the result scene. Awake reads the chosen level and
 * train from PlayerPrefs, turns on that train and starts the level timer. Update and LateUpdate
 * then feed throttle input and the speed readout every frame. A station trigger calls
 * StationArrived, which freezes the train and plays a pickup or drop action; the door button then
 * opens and later closes the doors, and closing leads to FinishAction, which unfreezes the train
 * and gives back the controls. The inAction flag is set on arrival and cleared by FinishAction, so
 * a second arrival is ignored while an action runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TrainController : MonoBehaviour {
	/// <summary>
	/// Throttle value. Outside the drive view, Update copies AccelSlider into it every frame; in
	/// the drive view Update leaves it as it is. CheckForTrainStart reads it.
	/// </summary>
	public float Accel;
	public bool Breaking;
	public static TrainController instance;
	public Slider AccelSlider;
	public AccelLever AccelLiver;
	public CamView CurCamView;
	public Transform[] CamPoses;
	public GameObject TrainOnTrack;
	public static bool mouseOverUI;
	public GameObject UIControlles;
	public GameObject ButtonsPanel;
	public GameObject HUD;
	public GameObject DoorButton;
	/// <summary>
	/// Set by StationArrived and cleared by FinishAction. While it is true, both arrival methods
	/// return early and TrainSelfControll stops adjusting the moving sound.
	/// </summary>
	public bool inAction;
	/// <summary>
	/// Decides what the door button does next: false opens the doors, true closes them. The closing
	/// path resets it to false.
	/// </summary>
	public bool DoorCanbeClosed;
	public GameObject CamButton;
	public bool LeftTurn;
	public bool RightTurn;
	public Text SpeedLimitText;
	public Text XPText;
	public Text SpeedText;
	public Text TimerText;
	public Text msgText;
	public GameObject CanvasRef;
	public int curSpeedLimit;
	public int TotalXP;
	public int Speed;
	public int TotalTime=1000;
	public int LevelStars;
	/// <summary>
	/// XP needed per level, indexed by CurLevel - 1; LevelCompleted splits it into thirds to award
	/// stars.
	/// </summary>
	public int[] maxXP;
	public int CurLevel;
	public int TotalStations;
	public int StationsReached;
	public TrainSelfControll Scon;
	public CamManager CManager;
	public GameObject PausePanel;
	public Gamestate State;
	public FailType failTyepe;
	public GameObject SpotCam;
	public GameObject[] TurnIndicators;
	public Sprite[] allCamSprites;
	public Image CamBtn;
	public bool soundingHorn;
	public GameObject[] Trains;
	public int time;
	public bool TrainStarted;
	public GameObject AccelHelp;
	public GameObject SwipeHelp;
	public GameObject BrakeHelp;
	public GameObject TurnHelp;
	public GameObject CameraHelp;
	public GameObject DoorHelp1;
	public GameObject DoorHelp2;
	public GameObject Combo1;
	public GameObject Combo2;
	public GameObject HornXP;
	public GameObject SignalHelpr;
	GameObject TrainsParent;
	public Sprite[] DoorSprites;
	/// <summary>
	/// 1-based train number read from PlayerPrefs "SelTrain", which TrainSelection.Continue saves.
	/// </summary>
	int SelTrain;
	public int SelectedTrain=1;
	public GameObject SavePannel;
	public Transform SavePoint;
	/// <summary>
	/// Copy of the selected train made in Awake; StartFromSavePoint clones it again to respawn the
	/// train.
	/// </summary>
	GameObject BackUpTrain;
	public bool GameStarted;
	void Awake()
	{
		// The touch controls start hidden; FinishAction and UpdateCamIndex turn them on outside
		// the drive view.
		UIControlles.SetActive (false);
		TrainsParent = GameObject.Find ("PlayerTrains");

		// Trains holds the children of PlayerTrains in hierarchy order, so SelTrain 1 maps to the
		// first child.
		Trains = new GameObject[TrainsParent.transform.childCount];
		for (int i = 0; i < Trains.Length; i++) {
			Trains [i] = TrainsParent.transform.GetChild (i).gameObject;
		}
		if(BGSoundManager.instance)
			BGSoundManager.instance.Sources [0].Stop (); 
		CurCamView=CamView.FreeOrbit;
		if(SceneFader.instance)
			SceneFader.instance.FadeIn (true);
		CurLevel=AssignCurLevel();
		// Level numbers start at 1 and the ObjectivePopUp arrays at 0, so level 3 reads
		// TotalTime[2] and TotalStops[2].
		TotalTime = ObjectivePopUp.instance.TotalTime [CurLevel-1];
		TotalStations = ObjectivePopUp.instance.TotalStops [CurLevel-1]; 
		// Time.timeScale persists across scene loads, and the pause and help screens set it to 0,
		// so it is reset here.
		Time.timeScale = 1;
		soundingHorn = false;
		instance=this;
		SelTrain=PlayerPrefs.GetInt("SelTrain");
		TrainOnTrack=Trains[SelTrain-1];
		// The copy is taken before the chosen train is activated, so it keeps the train's scene
		// state for later respawns.
		BackUpTrain=Instantiate(TrainOnTrack);
		Trains [SelTrain-1].SetActive (true);
		State = Gamestate.Active;
		DoorCanbeClosed = false;
		instance=this;
		// Scon and CManager point at the current train's components and must be fetched again
		// whenever TrainOnTrack is replaced.
		Scon = TrainOnTrack.GetComponent<TrainSelfControll> ();
		CManager = TrainOnTrack.GetComponent<CamManager> ();
		GetComponent<Timer> ().startTimer (TotalTime);
		Invoke ("StartTest", 1f);
	}
	public void StartTest()
	{
		GameStarted = true;
	}
	/// <summary>
	/// Index 0 is the left indicator and index 1 the right. Each call queues its own hideIndicators
	/// 4 seconds later, and that call turns off both.
	/// </summary>
	public void indicateTurn(bool isLeft)
	{
		if (isLeft) {
			TurnIndicators[0].SetActive(true);
		}
		else
		{
			TurnIndicators[1].SetActive(true);
		}
		Invoke("hideIndicators",4);
	}
	public void hideIndicators()
	{
		
		TurnIndicators[0].SetActive(false);
		TurnIndicators[1].SetActive(false);
	}
	public void ShowBrakeHelp()
	{
		// Brake, swipe and turn help only appear outside the drive view. The brake and turn popups
		// also stop time by setting timeScale to 0.
		if (CurCamView != CamView.DriveView) {
			Time.timeScale = 0;
			BrakeHelp.SetActive (true);
		}
	}
	public void ShowCamHelp()
	{
		CameraHelp.SetActive (true);
	}
	public void ShowHornHelp()
	{
	}
	public void ShowSwipeHelp()
	{
		if (CurCamView != CamView.DriveView) {
			SwipeHelp.SetActive (true);
		}
	}
public void HornXPHelp()
{
		Time.timeScale = 0;
HornXP.SetActive(true);
}
	public void SignalHelp()
	{
		Debug.Log ("Signal Help");

		SignalHelpr.SetActive (true);
		Time.timeScale = 0f;
	}
	public void ShowTurnHelp()
	{
		if (CurCamView != CamView.DriveView) {
			Time.timeScale = 0;
			TurnHelp.SetActive (true);
		}
	}

	public void HideOtherHelps()
	{
		SwipeHelp.SetActive (false);
		AccelHelp.SetActive (false);
	}
	// Use this for initialization
	void Start () 
	{
		AdsManager.Instance.SetStatus (ReachedPage.InGame, 0);
		LevelStars = 0;
		TotalXP = 0;
		curSpeedLimit = 50;
		XPText.text = TotalXP.ToString ();
		SpeedLimitText.text = curSpeedLimit.ToString ();
		mouseOverUI = false;
		// The 3D throttle hint on the train is used only in level 1, and only shows if the train's
		// CanShowHelp is set.
		if(CurLevel==1)
		{
			Scon.AccelHelper3D(true);
		}
		SpotCam.SetActive (false);
	}
	/// <summary>
	/// Assigns the current level.
	/// </summary>
	/// <returns>The current level.</returns>
	int AssignCurLevel()
	{
		int LevelIndex=PlayerPrefs.GetInt("SelectedLevel");
		Debug.Log (LevelIndex);
		return LevelIndex;
	}
	/// <summary>
	/// Shows the UI.
	/// </summary>
	public void ShowUI()
	{
		HUD.SetActive (true);
	}
	/// <summary>
	/// Hides the UI.
	/// </summary>
	public void HideUI()
	{
		HUD.SetActive (false);
	}
	// Update is called once per frame
	void Update () 
	{
		// In the drive view the AccelLever component is switched on and Accel is left untouched;
		// in any other view the slider acts as the throttle.
		if (CurCamView == CamView.DriveView) {
			AccelLiver.enabled = true;
		} else {
			Accel = AccelSlider.value;
		}
	}
	public void updateXP(int xp)
	{
		// Adds xp but never lets the total go below zero. With TotalXP 10 and xp -15, the sum -5
		// is under the lower bound 0, so Clamp returns 0. A non-negative sum equals the upper
		// bound and passes through unchanged.
		TotalXP=Mathf.Clamp (TotalXP + xp, 0, TotalXP + xp);
		XPText.text = TotalXP.ToString ();
	}
	void LateUpdate()
	{
		// Reads the speed from the static TrainSelfControll.instance rather than Scon, truncated
		// to an int.
		Speed=(int)TrainSelfControll.instance.CurSpeed;

		// Speeds within 2 of the top speed show as the top speed: with MaxSpeed 20, a speed of 18
		// or 19 displays as 20.
		if(Speed>=(int)TrainSelfControll.instance.MaxSpeed-2)
		{
			Speed=(int)TrainSelfControll.instance.MaxSpeed;
		}

		SpeedText.text = Speed.ToString ();
		// Red only when the speed is strictly over the limit; a speed equal to the limit stays
		// yellow.
		if(Speed>curSpeedLimit)
		{
			SpeedText.color = Color.red;
		}
		else
		{
			SpeedText.color = Color.yellow;
		}
	}
	public void updateSpeedLimit(int limit)
	{
		curSpeedLimit = limit;
		SpeedLimitText.text = curSpeedLimit.ToString ();
	}
    public void BreakSound()
	{
	}
	public void StopBreakSound()
	{
		if(BGSoundManager.instance)
			BGSoundManager.instance.Sources [1].Stop ();
	}
	public void HaltBreak()
	{
		if(BGSoundManager.instance)
			BGSoundManager.instance.PlaySound (1);
		// Sound 1 always plays. The throttle is zeroed and Breaking set only when the slider is
		// above 0.1. StopBreakSound stops that same source 1.
		if (AccelSlider.value > 0.1f) {
			AccelSlider.value = 0;
			Breaking = true;
		}
	}
	/// <summary>
	/// Blows the horn.
	/// </summary>
	public void HornSound()
	{
		if(BGSoundManager.instance)
			BGSoundManager.instance.PlaySound (0);
	}
	public void HornAction(bool hold)
	{
		if (hold) {
			soundingHorn = true;
		} else {
			soundingHorn = false;
		}
	}
	/// <summary>
	/// Locks the camera to run control camera.
	/// </summary>
	public void LockCam()
	{
		CamButton.SetActive (false);
		// The button is hidden either way, but SetCam is sent only if the view actually changes.
		if (CurCamView != CamView.DriveView) {
			CurCamView = CamView.DriveView;
			TrainOnTrack.SendMessage ("SetCam");
		}
	} 
	/// <summary>
	/// Unlocks the camera.
	/// </summary>
	public void UnlockCam()
	{
		CamButton.SetActive (true);
	}
	/// <summary>
	/// Updates the index of the camera.
	/// </summary>
	public void UpdateCamIndex()
	{
		// Ignored while time is stopped, so popups and the pause screen block camera switching.
		if(Time.timeScale>0)
		{
			// Steps to the next view; a view numbered 8 or higher goes to EndCam instead.
			if ((int)CurCamView < 8) {
				CurCamView = (CamView)((int)CurCamView + 1);
			}
			else
			{
				CurCamView=CamView.EndCam;
			}
			// The button shows the view after the new one: sprite index is the new view's value
			// plus one, or 0 once the value reaches 8.
			if ((int)CurCamView < 8) {
				CamBtn.sprite = allCamSprites [(int)CurCamView + 1];
			} else {
				CamBtn.sprite = allCamSprites [0];
			}
			TrainOnTrack.SendMessage ("SetCam");
			// Entering the drive view hides the touch controls and has the train reposition the
			// lever. Any other view disables the lever, shows the controls and copies Accel into
			// the slider, so the throttle setting carries over.
			if (CurCamView == CamView.DriveView) {
				TrainOnTrack.BroadcastMessage ("RepositionLiver");
				UIControlles.SetActive (false);
			}
			else
			{
				AccelLiver.enabled=false;
				UIControlles.SetActive (true);
				AccelSlider.value=Accel;
			}
		}
	}
	/// <summary>
	/// Reaches the station.
	/// </summary>
	/// <param name="Spot">Spot.</param>
	public void StationArrived(ParkingSpot Spot)
	{
		// With TotalStations 3, the first two arrivals play the pickup action and the third
		// completes the level.
		if (!inAction) {
			Accel = 0;
			Breaking = true;
			TrainOnTrack.BroadcastMessage ("FreezTrain");
			StationsReached++;
			if (StationsReached >= TotalStations) {
				State = Gamestate.LevelCompleted;
				Debug.Log ("Level Finished");
				// The result scene loads 5 seconds later, while the drop action camera plays.
				Invoke ("LevelCompleted", 5f);
				CamManager.instance.ActionCamAnim [0].Seek (0);
				CamManager.instance.ActionCamAnim [0].Play ();
				CamManager.instance.DropAction ();
				inAction = true;
				// Deactivating the spot stops its trigger from reporting the same stop again.
				Spot.gameObject.SetActive (false);
				BGSoundManager.instance.StopAreaRRSound ();
			} else {
				// Every stop before the last asks AdsManager for the LevelFail status after
				// levelFailAdDelay, then runs the pickup action.
				AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay, 0);
				BeforeFinalStation ();
				Spot.gameObject.SetActive (false);
			}
		}
	}
	public void MakeIngame()
	{
	}
	void BeforeFinalStation()
	{
		// Rewinds the first action camera clip to the start before playing it. inAction stays set
		// until FinishAction clears it.
		CamManager.instance.ActionCamAnim [0].Seek (0);
		CamManager.instance.ActionCamAnim [0].Play ();
		CamManager.instance.PickupAction ();
		inAction = true;
	}
	public void FuelStationArrived(ParkingSpot Spot)
	{
		// Stops and freezes the train like a station arrival, but counts no stop and does not set
		// inAction.
		if (!inAction) {
			Accel = 0;
			Breaking = true;
			TrainOnTrack.BroadcastMessage ("FreezTrain");
			Spot.gameObject.SetActive (false);
		}
	}
	/// <summary>
	/// Levels the completed.
	/// </summary>
	public void LevelCompleted()
	{
		// Stars are TotalXP divided by a third of the level's maxXP, using integer division,
		// capped at 3. With maxXP 300 the step is 100, so 250 XP gives 2 stars and 450 XP gives 3.
		LevelStars = Mathf.Clamp (TotalXP / (maxXP [CurLevel - 1] / 3), 0, 3);
		Debug.Log ("Stars" + LevelStars + "xp" + TotalXP);
		Application.LoadLevel ("LevelComplete");
	}
	/// <summary>
	/// Each Level can be restarted from Here
	/// </summary>
	public void RestartLevel()
	{
		// Reloads the current scene directly; Awake sets the time scale back to 1 after the
		// reload.
		Application.LoadLevel (Application.loadedLevel);
	}
	/// <summary>
	/// Doors the help.
	/// </summary>
	/// <param name="open">If set to <c>true</c> open.</param>
	void DoorHelp(bool open)
	{
		// true shows the open-door hint. false swaps it for the close-door hint and saves
		// DoorHelpPopUp, so ShowDoorButton shows no more hints.
		if (open) {
			DoorHelp1.SetActive (true);
		} else {
			DoorHelp1.SetActive (false);
			DoorHelp2.SetActive (true);
			PlayerPrefs.SetInt ("DoorHelpPopUp", 1);
		}
	}
	/// <summary>
	/// Shows the door button.
	/// </summary>
	public void ShowDoorButton()
	{
		// Door hints appear only in level 1, only while StationsReached is 0, and only until
		// DoorHelpPopUp has been saved.
		if (CurLevel == 1) {
			if (PlayerPrefs.GetInt ("DoorHelpPopUp") == 0) {
				if (StationsReached == 0) {
					if (!DoorCanbeClosed) {
						DoorHelp (true);
					} else {
						DoorHelp (false);
					}
				}
			}
		}
		// Once StationsReached reaches TotalStations, the button is no longer shown.
		if (StationsReached < TotalStations) {
			DoorButton.SetActive (true);
		}
		// Sprite 0 means open and sprite 1 means close, matching what DoorButtonAction will do
		// next.
		if (!DoorCanbeClosed) {
				DoorButton.GetComponent<Image> ().sprite = DoorSprites [0];
		} 
		else {
				DoorButton.GetComponent<Image> ().sprite = DoorSprites [1];
		}
	}
	/// <summary>
	/// Hides the door button.
	/// </summary>
	public void HideDoorButton()
	{
		DoorButton.SetActive (false);
	}
	/// <summary>
	/// Doors the button action.
	/// </summary>
	public void DoorButtonAction()
	{
		if(CurLevel==1)
		{
			DoorHelp1.SetActive (false);
			DoorHelp2.SetActive (false);
		}
		Debug.Log("Doooor");
		// Closing path: FinishAction releases the train 1 second later, and the area sound starts
		// after 2 seconds.
		if(DoorCanbeClosed) 
		{
			BGSoundManager.instance.PlayDoorCloseSound ();
			TrainOnTrack.SendMessage ("CloseAllDoors");
			HideDoorButton ();
			DoorCanbeClosed=false;
			Invoke("FinishAction",1f);
			Invoke("PlayPlayAreaRrSound",2);
		}
		else
		{
			BGSoundManager.instance.PlayDoorOpenSound ();
			TrainOnTrack.SendMessage ("OpenAllDoors");
			// After opening, DoorCanbeClosed stays false here; the train's doors set it once the
			// passengers have boarded.
			DoorCanbeClosed = false;
			HideDoorButton ();
		}
	}
	/// <summary>
	/// Plaies the play area rr sound.
	/// </summary>
	void PlayPlayAreaRrSound()
	{
		BGSoundManager.instance.PlayAreaRRSound ();
	}
	/// <summary>
	/// Finishs the action.
	/// </summary>
	public void FinishAction()
	{
		Debug.Log ("FinishAction");
		// Waits for the first throttle input. Once TrainStarted is true, the coroutine ends at
		// once on later calls.
		StartCoroutine (CheckForTrainStart ());
		inAction = false;
		UIControlles.SetActive (true);
		ShowUI ();
		TrainOnTrack.SendMessage ("SetCam");
		TrainOnTrack.BroadcastMessage ("unFreezTrain");
		TrainOnTrack.SendMessage ("FinishAction");
		// Same control handover as in UpdateCamIndex.
		if(CurCamView==CamView.DriveView)
		{
			TrainOnTrack.BroadcastMessage ("RepositionLiver");
			UIControlles.SetActive (false);
		}
		else
		{
			AccelLiver.enabled=false;
			UIControlles.SetActive (true);
			AccelSlider.value=Accel;
		}
		if(CurLevel==1)
		{
			// In level 1 the throttle help opens one second later, until ShowHelp saves
			// AccelPopUpShown.
			if(PlayerPrefs.GetInt("AccelPopUpShown")==0)
			{
				Invoke("ShowHelp",1f);
			}
		}
		// The message only appears between stops, not before the first stop or after the last.
		if (StationsReached != 0 && StationsReached < TotalStations) {
			ShowMsg("More Passengers are waiting",false);
		}
	}
	public void ShowHelp()
	{
		AccelHelp.SetActive (true);
		PlayerPrefs.SetInt ("AccelPopUpShown", 1);
	}
	IEnumerator CheckForTrainStart()
	{
		// Checks once per frame. The first positive Accel starts the moving sound and hides the
		// throttle help.
		while (!TrainStarted) {
			if (Accel > 0) {
				TrainStarted=true;
				TrainSound.instance.StartMovingSound ();
				AccelHelp.SetActive (false);
			}
			yield return null;
		}

	}
	/// <summary>
	/// Turns the left.
	/// </summary>
	/// <param name="isLeft">If set to <c>true</c> is left.</param>
	public void turnLeft(bool isLeft)
	{
		if (isLeft) {
			LeftTurn = true;
			RightTurn = false;
		} else {
			LeftTurn = false;
			RightTurn = true;
		}
	}
	/// <summary>
	/// Resets the turns.
	/// </summary>
	public void resetTurns()
	{
		LeftTurn = false;
		RightTurn = false;
	}
	/// <summary>
	/// Shows the message.
	/// </summary>
	/// <param name="text">Text.</param>
	/// <param name="isNegative">If set to <c>true</c> is negative.</param>
	public void ShowMsg(string text,bool isNegative)
	{
		// Each call puts the text back at the canvas position, tweens it 30 units up over one
		// second and hides it at 1.1 seconds. Red marks bad news, white everything else.
		msgText.transform.position = CanvasRef.transform.position;
		msgText.text = text;
		if (isNegative)
			msgText.color = Color.red;
		else
			msgText.color = Color.white;

		msgText.gameObject.SetActive (true);
		Debug.Log ("ShowMsg");
		iTween.MoveTo (msgText.gameObject, iTween.Hash ("y", CanvasRef.transform.position.y+30, "time", 1f, "easetype", iTween.EaseType.easeInOutSine));
		Invoke ("hideMsg", 1.1f);
	}
	void hideMsg()
	{
		// Stops any tween still running on the text before hiding it, so the next message starts
		// from a clean position.
		iTween.Stop (msgText.gameObject);
		msgText.gameObject.SetActive (false);
		Debug.Log ("HideMsg");
	}
	/// <summary>
	/// Pauses  the game.
	/// </summary>
	/// <param name="pause">If set to <c>true</c> pause.</param>
	public void PauseGame(bool pause)
	{
		if (pause) {
			PausePanel.SetActive (true);
			Time.timeScale = 0;
			State = Gamestate.Paused;
		} else {
			PausePanel.SetActive (false);
			Time.timeScale = 1;
			State = Gamestate.Active;
		}
	}
	/// <summary>
	/// Replay this instance.
	/// </summary>
	public void Replay()
	{
		Time.timeScale = 1;
		// Reopens the level through the Loading scene, which learns the target scene from the
		// static Loading.LevelToGO.
		Loading.LevelToGO=Application.loadedLevelName;
		Application.LoadLevel ("Loading");
	}
	/// <summary>
	/// Exit this instance.
	/// </summary>
	public void Exit()
	{
		// The time scale is restored first, because it persists into the next scene.
		Time.timeScale = 1;
		Application.LoadLevel ("Menu");
	}
	/// <summary>
	/// Starts from save point.
	/// </summary>
	public void StartFromSavePoint()
	{
		Debug.Log ("SavePoint");
		// Deactivates the current train and clones a fresh one from the copy made in Awake, placed
		// at SavePoint's position and rotation.
		TrainOnTrack.SetActive (false);
		TrainOnTrack=Instantiate(BackUpTrain);
		// Scon and CManager must follow the new train, since they still reference the deactivated
		// one.
		Scon = TrainOnTrack.GetComponent<TrainSelfControll> ();
		CManager = TrainOnTrack.GetComponent<CamManager> ();
		TrainOnTrack.transform.position = SavePoint.transform.position;
		TrainOnTrack.transform.rotation = SavePoint.transform.rotation;
		TrainOnTrack.SetActive (true);
		Time.timeScale = 1;
		// GameObject.Find only returns active objects, so this switches the action camera off only
		// if it is currently on.
		if (GameObject.Find ("ActionCamera")) {
			GameObject.Find ("ActionCamera").SetActive (false);
		}
		SavePannel.SetActive (false);

	}
	/// <summary>
	/// Ons the Crashed.
	/// </summary>
	public void Crashed()
	{
		// Each fail method stores its cause in failTyepe before loading the LevelFail scene.
		failTyepe = FailType.Crashed;
		Application.LoadLevel ("LevelFail");
	}
	/// <summary>
	/// Ons the Time out.
	/// </summary>
	public void TimeOut()
	{
		failTyepe = FailType.TimeOut;
		Application.LoadLevel ("LevelFail");
	}
	/// <summary>
	/// Ons the Wrong station.
	/// </summary>
	public void WrongStation()
	{
		failTyepe = FailType.WrongStation;
		Application.LoadLevel ("LevelFail");
	}
}
