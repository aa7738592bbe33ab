/*
 * Registers the three scenes with Host and builds each one's objects, wired as the game scripts
 * expect. Building runs while Host.loading is set, so no Awake runs until the wake pass at the end
 * of Load. Enter, ObjectiveButton and Board call the methods that the engine or a click would
 * call, and Board advances Host time between presses.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: registers the scenes and builds them as the engine would load them.
/// </summary>
public static class Scenes {
	public static void Register()
	{
		// Cleared first so a second Register does not append duplicates. The order fixes the
		// indices LoadLevel(int) uses: TrainSelection 0, Level 1, Loading 2.
		Host.Scenes.Clear ();
		Host.Scenes.Add (("TrainSelection", Menu));
		Host.Scenes.Add (("Level", Level));
		Host.Scenes.Add (("Loading", () => Obj ("Loading").AddComponent<Loading> ()));
	}

	/// <summary>
	/// A trigger entered: the physics engine sends OnTriggerEnter to the trigger's object with the
	/// collider that entered it.
	/// </summary>
	public static void Enter(GameObject trigger, GameObject other)
	{
		// Host.Send calls OnTriggerEnter on every behaviour of trigger that has one, and logs an
		// error if none does; ParkingSpot reacts only when the collider's object is named
		// EngineCollider.
		trigger.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> ());
	}

	/// <summary>
	/// The objective popup's button (its OnClick): hides the popup and shows the door button.
	/// </summary>
	public static void ObjectiveButton()
	{
		ObjectivePopUp.instance.gameObject.SetActive (false);
		TrainController.instance.ShowDoorButton ();
	}

	/// <summary>
	/// Boards passengers: the door button opens the doors, and once they are in, closes them; step
	/// is told each stage as it is reached.
	/// </summary>
	public static void Board(Action<string> step)
	{
		TrainController tc = TrainController.instance;
		step ("door button");
		tc.DoorButtonAction ();
		step ("doors open");
		// 2.1 s is 105 frames, just over TrainDoors.BoardingTime of 2 s, so a Boarded invoke
		// started when the doors opened has fired before the second press.
		Host.Run (2.1f);
		step ("passengers in");
		tc.DoorButtonAction ();
		Host.Run (1.1f);
		step ("doors closed");
	}

	static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.transform.SetParent (parent);
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// The parent and active flag are set before the component is attached, because Attach wakes a
	/// behaviour only when its object is active in the hierarchy and no scene is loading.
	/// </summary>
	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
	{
		return Obj (name, parent, active).AddComponent<T> ();
	}

	/// <summary>
	/// Names count from 1: Objs("Door", 2) makes Door 1 and Door 2.
	/// </summary>
	static GameObject[] Objs(string name, int count, Transform parent = null, bool active = true)
	{
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++) {
			all [i] = Obj (name + " " + (i + 1), parent, active);
		}
		return all;
	}

	static void Fader()
	{
		Add<SceneFader> ("SceneFader").Overlay = Obj ("Overlay");
	}

	static void Menu()
	{
		Fader ();
		TrainSelection menu = Add<TrainSelection> ("TrainSelection");
		menu.clickz = menu.gameObject.AddComponent<AudioSource> ();
		menu.Cam = Add<OrbitCamera> ("OrbitCamera");
		menu.StorePanel = Add<StorePanel> ("StorePanel", null, false).gameObject;
		menu.PriceParent = Obj ("PriceParent");
		menu.PriceText = Add<Text> ("PriceText", menu.PriceParent.transform);
		menu.MoneyAvailText = Add<Text> ("MoneyAvailText");
		menu.Buy = Add<Image> ("Buy");
		menu.Play = Add<Image> ("Play");
		// Prices, trains, specs and titles are parallel arrays of six, indexed by the shown train;
		// train 0 costs nothing.
		menu.TrainPrices = new int[] { 0, 1000, 2000, 3000, 4000, 5000 };
		menu.AllTrains = Objs ("Train", 6);
		menu.AllSpecs = Objs ("Specs", 6);
		menu.AllTitles = Objs ("Title", 6);
		menu.Nextbtn = Obj ("Next");
		menu.Prevbtn = Obj ("Prev");
		menu.AllButtons = new GameObject[] { menu.Nextbtn, menu.Prevbtn, menu.Buy.gameObject, menu.Play.gameObject };
		menu.unlockBtn = Obj ("UnlockAllTrains");
		// Built inactive, so UnlockBuy and BuyPopupChild under it are not active in the hierarchy
		// either: GameObject.Find skips them, and they do not wake until the popup is shown.
		menu.UnlcokTrainsPopup = Obj ("UnlockTrainsPopup", null, false);
		menu.UnlockBuy = Obj ("UnlockBuy", menu.UnlcokTrainsPopup.transform);
		menu.BuyPoupChild = Obj ("BuyPopupChild", menu.UnlockBuy.transform);
		menu.Particle = Obj ("Particle");
	}

	static void Level()
	{
		Fader ();
		ObjectivePopUp popup = Add<ObjectivePopUp> ("ObjectivePopUp");
		// There is one entry per level, read at CurLevel-1: level 1 gets 300 s and 2 stops, the
		// count of non-fuel stations built below.
		popup.TotalTime = new int[] { 300, 360, 420 };
		popup.TotalStops = new int[] { 2, 3, 4 };
		// Five sources cover BGSoundManager's indices 0 to 4, and two cover TrainSound, which
		// plays index 1.
		Add<BGSoundManager> ("BGSoundManager").Sources = Sources (5);
		Add<TrainSound> ("TrainSound").Sources = Sources (2);
		GameObject actionCamera = Obj ("ActionCamera", null, false);
		CameraPathAnimator path = actionCamera.AddComponent<CameraPathAnimator> ();
		Transform viewCamera = Obj ("Main Camera").transform;
		GameObject wayCamera = Obj ("WayCamera");
		WayPointContainer way = Add<WayPointContainer> ("WayPoints");
		way.WayPoints = new WayPoint[3];
		for (int i = 0; i < 3; i++) {
			way.WayPoints [i] = Add<WayPoint> ("WayPoint " + i, way.transform);
			way.WayPoints [i].gameObject.AddComponent<Collider> ();
			way.WayPoints [i].wpIndex = i;
			way.WayPoints [i].CamRef = Obj ("CamRef " + i, way.WayPoints [i].transform);
			way.WayPoints [i].CamRef.transform.position = new Vector3 (0, 10, 100 * i);
		}

		// Trains 1 to 6 in SelTrain order, all inactive: the controller activates the selected one.
		Transform trains = Obj ("PlayerTrains").transform;
		for (int n = 1; n <= 6; n++) {
			GameObject train = Obj ("Train " + n, trains, false);
			TrainSelfControll scon = train.AddComponent<TrainSelfControll> ();
			// MaxSpeed is 40 + 20n: Train 1 gets 60 and Train 6 gets 160.
			scon.MaxSpeed = 40 + 20 * n;
			scon.CanShowHelp = true;
			scon.AccelHelp = Obj ("AccelHelp3D", train.transform, false);
			scon.BreakHelp = Obj ("BreakHelp3D", train.transform, false);
			scon.TurnHelp = Obj ("TurnHelp3D", train.transform, false);
			CamManager cams = train.AddComponent<CamManager> ();
			cams.ActionCamAnim = new CameraPathAnimator[] { path };
			cams.ActionCamera = actionCamera;
			cams.ViewCamera = viewCamera;
			TrainDoors doors = train.AddComponent<TrainDoors> ();
			doors.Doors = Objs ("Door", 2, train.transform);
			doors.Passengers = Obj ("Passengers", train.transform, false);
			// Disabled, so Host skips its Update, which writes Position into Accel, until
			// something enables it. Its Awake still runs when the train becomes active, since
			// waking ignores enabled.
			Add<AccelLever> ("AccelLever", train.transform).enabled = false;
			// The name matters: ParkingSpot compares the entering collider's object name with
			// EngineCollider. Program finds the engine by this name and gets the selected train's
			// engine, since the other trains are inactive.
			GameObject engine = Obj ("EngineCollider", train.transform);
			scon.engineRb = engine.AddComponent<Rigidbody> ();
			engine.AddComponent<Collider> ();
			engine.AddComponent<MoveTrain> ();
			engine.AddComponent<TrainSpeed> ();
			TrainWayProgress progress = engine.AddComponent<TrainWayProgress> ();
			progress.WayCamera = wayCamera;
			progress.WC = way;
		}

		Add<ParkingSpot> ("Station 1");
		Add<ParkingSpot> ("Fuel Station").FuelStation = true;
		Add<ParkingSpot> ("Station 2");
		Add<TurnHelpTrigger> ("TurnHelpTrigger");

		Transform canvas = Obj ("Canvas").transform;
		TrainController tc = Add<TrainController> ("TrainController");
		tc.gameObject.AddComponent<Timer> ();
		tc.CanvasRef = canvas.gameObject;
		tc.HUD = Obj ("HUD", canvas);
		tc.SpeedText = Add<Text> ("SpeedText", tc.HUD.transform);
		tc.XPText = Add<Text> ("XPText", tc.HUD.transform);
		tc.SpeedLimitText = Add<Text> ("SpeedLimitText", tc.HUD.transform);
		tc.TimerText = Add<Text> ("TimerText", tc.HUD.transform);
		tc.CamBtn = Add<Image> ("CamButton", tc.HUD.transform);
		tc.CamButton = tc.CamBtn.gameObject;
		tc.msgText = Add<Text> ("Message", canvas, false);
		tc.UIControlles = Obj ("UIControlles", canvas);
		tc.AccelSlider = Add<Slider> ("AccelSlider", tc.UIControlles.transform);
		tc.DoorButton = Add<Image> ("DoorButton", canvas, false).gameObject;
		tc.PausePanel = Obj ("PausePanel", canvas, false);
		tc.SavePannel = Obj ("SavePanel", canvas, false);
		tc.AccelHelp = Obj ("AccelHelp", canvas, false);
		tc.SwipeHelp = Obj ("SwipeHelp", canvas, false);
		tc.BrakeHelp = Obj ("BrakeHelp", canvas, false);
		tc.TurnHelp = Obj ("TurnHelp", canvas, false);
		tc.CameraHelp = Obj ("CameraHelp", canvas, false);
		tc.DoorHelp1 = Obj ("DoorHelp1", canvas, false);
		tc.DoorHelp2 = Obj ("DoorHelp2", canvas, false);
		tc.HornXP = Obj ("HornXPHelp", canvas, false);
		tc.SignalHelpr = Obj ("SignalHelp", canvas, false);
		tc.TurnIndicators = Objs ("TurnIndicator", 2, canvas, false);
		tc.allCamSprites = new Sprite[9];
		tc.CamPoses = new Transform[9];
		for (int i = 0; i < 9; i++) {
			// There are nine entries, one per CamView value, so (int)CurCamView indexes both
			// arrays; each sprite takes its view's name, so index 2 is DriveView.
			tc.allCamSprites [i] = new Sprite { name = ((CamView)i).ToString () };
			tc.CamPoses [i] = Obj ("CamPos " + i).transform;
			tc.CamPoses [i].position = new Vector3 (i, 5, -10);
		}
		// Index 0 is named Open and index 1 Close; Program prints the door button's sprite by
		// these names.
		tc.DoorSprites = new Sprite[] { new Sprite { name = "Open" }, new Sprite { name = "Close" } };
		tc.maxXP = new int[] { 300, 600, 900 };
		tc.SpotCam = Obj ("SpotCam");
		tc.SavePoint = Obj ("SavePoint").transform;
		tc.SavePoint.position = new Vector3 (0, 0, 500);
	}

	static AudioSource[] Sources(int count)
	{
		GameObject go = Obj ("Sounds");
		AudioSource[] all = new AudioSource[count];
		for (int i = 0; i < count; i++) {
			all [i] = go.AddComponent<AudioSource> ();
		}
		return all;
	}
}
