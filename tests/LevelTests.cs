/*
 * Tests that drive the level scene through the Play helpers and assert on TrainController's texts,
 * state, cameras, sounds and the scene it loads. The constructor gives each test fresh scenes and
 * empty PlayerPrefs. Time moves only when Host.Run is called, so the gap between two Run calls
 * fixes a timing window. For example, a message is still up after 1 s and gone 0.2 s later. Level
 * and Started return TrainController.instance, so a test that reloads must read instance again
 * rather than keep an old reference.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this runs before each one and stops saved
	/// values such as SelTrain or AccelPopUpShown from reaching the next test.
	/// </summary>
	public LevelTests() => Play.Fresh();

	[Fact]
	public void StartingPicksTheLevelAndTheTrain()
	{
		// Sets SelectedLevel 2 and SelTrain 3. The asserts then tie level 2 to 360 seconds and 3
		// stations.
		TrainController tc = Play.Level(2, 3);
		Assert.Equal(360, tc.TotalTime);
		Assert.Equal(3, tc.TotalStations);
		Assert.Equal("360", tc.TimerText.text);
		Assert.True(Play.Shown("Train 3") && !Play.Shown("Train 1"));
		// Trains is indexed from zero, so SelTrain 3 is Trains[2].
		Assert.Same(tc.Trains[2].GetComponent<TrainSelfControll>(), tc.Scon);
		Assert.False(Play.Shown("UIControlles") || Play.Shown("Overlay") || Play.Shown("AccelHelp3D"));
		Assert.Equal("0", tc.XPText.text);
		Assert.Equal("50", tc.SpeedLimitText.text);
		Assert.False(tc.GameStarted);
		// One second of host time both starts the game and takes the timer from 360 to 359.
		Host.Run(1);
		Assert.True(tc.GameStarted);
		Assert.Equal("359", tc.TimerText.text);
		Scenes.ObjectiveButton();
		Assert.Equal("Open", tc.DoorButton.GetComponent<UnityEngine.UI.Image>().sprite.name);

		// Loading level 1 brings up AccelHelp3D, which was asserted hidden on level 2.
		Play.Level(1, 3);
		Assert.True(Play.Shown("AccelHelp3D"));
	}

	[Fact]
	public void DrivingShowsTheSpeedAgainstTheLimit()
	{
		TrainController tc = Play.Started();
		tc.AccelSlider.value = 0.5f;
		// Four seconds at half throttle must land between 28 and 32. At or under the shown limit
		// of 50 the speed text is yellow; at full throttle it reads 60 and turns red.
		Host.Run(4);
		Assert.Equal(0.5f, tc.Accel);
		Assert.InRange(tc.Speed, 28, 32);
		Assert.Equal(Color.yellow, tc.SpeedText.color);
		Assert.Equal(tc.Scon.engineRb.velocity.magnitude, GameObject.Find("EngineCollider").GetComponent<TrainSpeed>().CurSpeed);
		Assert.True(TrainSound.instance.Sources[1].isPlaying);
		tc.AccelSlider.value = 1;
		Host.Run(4);
		Assert.Equal("60", tc.SpeedText.text);
		Assert.Equal(Color.red, tc.SpeedText.color);
	}

	[Fact]
	public void SpeedIsShownByTrainWithItsColourAndSound()
	{
		TrainController tc = Play.Level(1, 3);
		// With MoveTrain off, the velocity set for each band stays as set, so every row tests only
		// how a velocity becomes text, colour, pitch and volume. For example, 10 shows 50 and 4
		// shows 20. Both 19.8 and 30 show 100, so the readout stops growing in the top bands.
		GameObject.Find("EngineCollider").GetComponent<MoveTrain>().enabled = false;
		(float velocity, int shown, float pitch, float volume)[] bands = {
			(10, 50, 0.8f, 0.5f), (4, 20, 0.6f, 0.3f), (19.5f, 97, 1f, 0.8f), (19.8f, 100, 1f, 0.8f), (30, 100, 1.1f, 1f) };
		Host.Run(1.5f);
		foreach (var band in bands) {
			tc.Scon.engineRb.velocity = new Vector3(0, 0, band.velocity);
			Host.Run(1);
			Assert.Equal(band.shown.ToString(), tc.SpeedText.text);
			// Red only when the shown number is above 50.
			Assert.Equal(band.shown > 50 ? Color.red : Color.yellow, tc.SpeedText.color);
			Assert.Equal((band.pitch, band.volume), (TrainSound.instance.Sources[1].pitch, TrainSound.instance.Sources[1].volume));
		}
		// A velocity of 0.5 must stop the running sound.
		tc.Scon.engineRb.velocity = new Vector3(0, 0, 0.5f);
		Host.Run(1);
		Assert.False(TrainSound.instance.Sources[1].isPlaying);
		// A SelTrain change during the level takes effect within one frame: train 2 reports
		// CurSpeed as velocity times 4.5.
		PlayerPrefs.SetInt("SelTrain", 2);
		Host.Run(Host.FrameTime);
		Assert.Equal(0.5f * 4.5f, tc.Scon.CurSpeed);
	}

	[Fact]
	public void CamerasCycleAndWrapWithTheNextIcon()
	{
		TrainController tc = Play.Started();
		tc.AccelSlider.value = 0.4f;
		Host.Run(Host.FrameTime);
		// The first press gives DriveView, the button shows the next view's icon, the camera sits
		// at CamPoses[2] and the on-screen controls hide.
		tc.UpdateCamIndex();
		Assert.Equal(CamView.DriveView, tc.CurCamView);
		Assert.Same(tc.allCamSprites[3], tc.CamBtn.sprite);
		Assert.Equal(tc.CamPoses[2].position, GameObject.Find("Main Camera").transform.position);
		Assert.False(Play.Shown("UIControlles"));
		// The lever and the slider mirror each other: the lever starts at the slider's 0.4, and
		// the lever's 0.9 reaches Accel and later the slider.
		Assert.Equal(0.4f, tc.AccelLiver.Position);
		tc.AccelLiver.Position = 0.9f;
		Host.Run(0.1f);
		Assert.Equal(0.9f, tc.Accel);
		// Six more presses wrap round the cycle to PassengerView, which brings the on-screen
		// controls back.
		for (int i = 0; i < 6; i++)
			tc.UpdateCamIndex();
		Assert.Equal(CamView.PassengerView, tc.CurCamView);
		Assert.Same(tc.allCamSprites[0], tc.CamBtn.sprite);
		Assert.True(Play.Shown("UIControlles"));
		Assert.Equal(0.9f, tc.AccelSlider.value);
		tc.UpdateCamIndex();
		tc.UpdateCamIndex();
		Assert.Equal(CamView.FreeOrbit, tc.CurCamView);
		Assert.Same(tc.allCamSprites[2], tc.CamBtn.sprite);
		tc.PauseGame(true);
		// While paused, pressing does not change the view.
		tc.UpdateCamIndex();
		Assert.Equal(CamView.FreeOrbit, tc.CurCamView);
		tc.PauseGame(false);
		// Locking forces DriveView and hides the camera button until unlock.
		tc.LockCam();
		Assert.Equal(CamView.DriveView, tc.CurCamView);
		Assert.False(Play.Shown("CamButton"));
		tc.UnlockCam();
		Assert.True(Play.Shown("CamButton"));
	}

	[Fact]
	public void XPNeverGoesUnderZeroAndMessagesHide()
	{
		TrainController tc = Play.Level();
		tc.updateXP(40);
		// XP stops at 0, so 40 − 100 leaves 0 and adding 30 then gives 30, not −30.
		tc.updateXP(-100);
		Assert.Equal("0", tc.XPText.text);
		tc.updateXP(30);
		Assert.Equal(30, tc.TotalXP);
		tc.updateSpeedLimit(80);
		Assert.Equal("80", tc.SpeedLimitText.text);
		tc.ShowMsg("Overspeed", true);
		Assert.Equal(Color.red, tc.msgText.color);
		// The message is up at 1 s and gone by 1.2 s.
		Host.Run(1);
		Assert.True(Play.Shown("Message"));
		Host.Run(0.2f);
		Assert.False(Play.Shown("Message"));
	}

	[Fact]
	public void HornAndBrakeSound()
	{
		TrainController tc = Play.Level();
		AudioSource[] sounds = BGSoundManager.instance.Sources;
		tc.HornSound();
		tc.HornAction(true);
		Assert.True(sounds[0].isPlaying && tc.soundingHorn);
		// With the slider already at 0 the brake sound plays but Breaking stays false. At 0.5 the
		// same call zeroes the slider and sets Breaking.
		tc.HaltBreak();
		Assert.True(sounds[1].isPlaying);
		Assert.False(tc.Breaking);
		tc.AccelSlider.value = 0.5f;
		tc.HaltBreak();
		Assert.Equal(0, tc.AccelSlider.value);
		Assert.True(tc.Breaking);
		tc.StopBreakSound();
		tc.HornAction(false);
		Assert.False(sounds[1].isPlaying || tc.soundingHorn);
	}

	[Fact]
	public void HelpsShowAndFreezeTimeOutsideTheDriveView()
	{
		TrainController tc = Play.Level();
		tc.ShowMsg("Brake", false);
		// Each help pauses with timeScale 0, and the message outlasts 2 s of host time while
		// paused. It hides within 1.2 s only after unpausing, so its countdown follows scaled
		// time.
		tc.ShowBrakeHelp();
		Assert.True(Play.Shown("BrakeHelp") && Time.timeScale == 0);
		Host.Run(2);
		Assert.True(Play.Shown("Message"));
		tc.PauseGame(false);
		tc.BrakeHelp.SetActive(false);
		Host.Run(1.2f);
		Assert.False(Play.Shown("Message"));
		tc.ShowTurnHelp();
		Assert.True(Play.Shown("TurnHelp") && Time.timeScale == 0);
		tc.PauseGame(false);
		tc.TurnHelp.SetActive(false);
		tc.SignalHelp();
		Assert.True(Play.Shown("SignalHelp") && Time.timeScale == 0);
		tc.PauseGame(false);
		tc.HornXPHelp();
		Assert.True(Play.Shown("HornXPHelp") && Time.timeScale == 0);
		tc.PauseGame(false);
		tc.ShowSwipeHelp();
		tc.ShowHelp();
		tc.ShowCamHelp();
		Assert.True(Play.Shown("SwipeHelp") && Play.Shown("AccelHelp") && Play.Shown("CameraHelp"));
		// Showing the accelerator help records AccelPopUpShown as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("AccelPopUpShown"));
		tc.HideOtherHelps();
		Assert.False(Play.Shown("SwipeHelp") || Play.Shown("AccelHelp"));
		tc.indicateTurn(false);
		// The turn indicator is gone by 4.1 s.
		tc.turnLeft(false);
		Assert.True(Play.Shown("TurnIndicator 2") && tc.RightTurn && !tc.LeftTurn);
		Host.Run(4.1f);
		Assert.False(Play.Shown("TurnIndicator 2"));
		tc.resetTurns();
		Assert.False(tc.RightTurn);
		Play.Enter("TurnHelpTrigger");
		Assert.True(Play.Shown("TurnHelp3D"));
		// Once the camera is locked, these helps stay hidden and time keeps running.
		tc.LockCam();
		tc.ShowTurnHelp();
		tc.ShowBrakeHelp();
		tc.ShowSwipeHelp();
		Assert.False(Play.Shown("TurnHelp") || Play.Shown("BrakeHelp") || Play.Shown("SwipeHelp"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PausingAndLeaving()
	{
		TrainController tc = Play.Level(2);
		tc.PauseGame(true);
		Assert.Equal(Gamestate.Paused, tc.State);
		Assert.True(Play.Shown("PausePanel") && Time.timeScale == 0);
		// Replay goes through Loading for one frame, then reloads Level with the same level number
		// and an Active state.
		tc.Replay();
		Assert.Equal("Loading", Application.loadedLevelName);
		Host.Run(Host.FrameTime);
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.Equal(2, TrainController.instance.CurLevel);
		Assert.Equal(Gamestate.Active, TrainController.instance.State);
		// Restart makes a new controller, so the old tc no longer equals instance.
		TrainController.instance.RestartLevel();
		Assert.NotSame(tc, TrainController.instance);
		Assert.Equal("Level", Application.loadedLevelName);
		TrainController.instance.Exit();
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheSavePointPutsAFreshTrainOnTheTrack()
	{
		TrainController tc = Play.Started();
		GameObject old = tc.TrainOnTrack;
		tc.AccelSlider.value = 1;
		Host.Run(2);
		tc.SavePannel.SetActive(true);
		tc.CManager.ActionCamera.SetActive(true);
		// The old train is turned off and a new one is placed at SavePoint with zero velocity. The
		// singleton and the lever's parent move to it, and the UI follows the new train.
		tc.StartFromSavePoint();
		Assert.False(old.activeSelf);
		Assert.Equal(tc.SavePoint.position, tc.TrainOnTrack.transform.position);
		Assert.False(Play.Shown("ActionCamera") || Play.Shown("SavePanel"));
		Assert.Same(tc.TrainOnTrack.GetComponent<TrainSelfControll>(), TrainSelfControll.instance);
		Assert.Same(tc.TrainOnTrack.transform, tc.AccelLiver.transform.parent);
		Assert.Equal(0, TrainSelfControll.instance.engineRb.velocity.magnitude);
		tc.AccelSlider.value = 0;
		Host.Run(Host.FrameTime);
		Assert.Equal("0", tc.SpeedText.text);
	}

	[Fact]
	public void FailingLoadsLevelFail()
	{
		TrainController tc = Play.Level();
		// Crashing or a wrong station records its fail type and loads LevelFail at once.
		tc.Crashed();
		Assert.Equal((FailType.Crashed, "LevelFail"), (tc.failTyepe, Application.loadedLevelName));
		tc = Play.Level();
		tc.WrongStation();
		Assert.Equal((FailType.WrongStation, "LevelFail"), (tc.failTyepe, Application.loadedLevelName));
		tc = Play.Level();
		// With 2 seconds left the level survives 1.5 s and times out by 2.5 s.
		tc.time = 2;
		Host.Run(1.5f);
		Assert.Equal("Level", Application.loadedLevelName);
		Host.Run(1);
		Assert.Equal((FailType.TimeOut, "LevelFail"), (tc.failTyepe, Application.loadedLevelName));
	}

	[Fact]
	public void TheTimerDoesNotTimeOutACompletedLevel()
	{
		TrainController tc = Play.Level();
		// A completed level stays loaded even after its timer runs past zero.
		tc.State = Gamestate.LevelCompleted;
		tc.time = 1;
		Host.Run(2);
		Assert.Equal("Level", Application.loadedLevelName);
	}

	[Fact]
	public void TheWayCameraFollowsTheWaypoints()
	{
		Play.Level();
		Transform wayCamera = GameObject.Find("WayCamera").transform;
		Assert.Equal(GameObject.Find("CamRef 0").transform.position, wayCamera.position);
		// Reaching WayPoint 2 moves the way camera from CamRef 0 to CamRef 2.
		Scenes.Enter(GameObject.Find("EngineCollider"), GameObject.Find("WayPoint 2"));
		Assert.Equal(GameObject.Find("CamRef 2").transform.position, wayCamera.position);
	}
}
