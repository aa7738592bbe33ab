/*
 * Tests for the door sequence at the first platform, the stations, the fuel stop and the level
 * end. They step host time so that each change lands in a fixed window, and they check the visible
 * objects, the sound sources and the train's velocity.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StationTests
{
	public StationTests() => Play.Fresh();

	/// <summary>
	/// Sprite name of the door button: "Open" or "Close".
	/// </summary>
	static string DoorSprite(TrainController tc) => tc.DoorButton.GetComponent<Image>().sprite.name;

	[Fact]
	public void BoardingAtTheFirstPlatformGivesTheControls()
	{
		TrainController tc = Play.Level();
		Scenes.ObjectiveButton();
		Assert.True(Play.Shown("DoorHelp1") && Play.Shown("Door 1"));
		Assert.Equal("Open", DoorSprite(tc));
		// Opening plays background source 2 and hides the button and Door 1. Closing becomes
		// possible by 2.1 s, when the passengers and the second help appear.
		tc.DoorButtonAction();
		Assert.True(BGSoundManager.instance.Sources[2].isPlaying);
		Assert.False(Play.Shown("DoorButton") || Play.Shown("Door 1"));
		Host.Run(2.1f);
		Assert.True(tc.DoorCanbeClosed && Play.Shown("Passengers") && Play.Shown("DoorHelp2"));
		Assert.Equal("Close", DoorSprite(tc));
		tc.DoorButtonAction();
		Assert.True(Play.Shown("Door 1"));
		// Controls and HUD come back 1.1 s after closing. The accelerator help and background
		// source 4 come one second after that, and moving the slider hides the help.
		Host.Run(1.1f);
		Assert.True(Play.Shown("UIControlles") && Play.Shown("HUD"));
		Assert.False(Play.Shown("Message") || Play.Shown("DoorHelp2"));
		Assert.False(BGSoundManager.instance.Sources[4].isPlaying);
		Host.Run(1);
		Assert.True(Play.Shown("AccelHelp") && BGSoundManager.instance.Sources[4].isPlaying);
		tc.AccelSlider.value = 0.2f;
		Host.Run(0.1f);
		Assert.True(TrainSound.instance.Sources[1].isPlaying);
		Assert.False(Play.Shown("AccelHelp"));

		tc = Play.Level();
		// Called straight on a fresh level, ShowDoorButton does not bring up DoorHelp1.
		tc.ShowDoorButton();
		Assert.False(Play.Shown("DoorHelp1"));
	}

	[Fact]
	public void AStationStopsTheTrainAndBoardsPassengers()
	{
		TrainController tc = Play.Started(2);
		tc.AccelSlider.value = 1;
		Host.Run(2);
		// A station stops the train, zeros Accel, counts one, switches to the action camera and
		// removes its own trigger. Station 2 entered while stopped is not counted.
		Play.Enter("Station 1");
		Assert.Equal(0, tc.Scon.engineRb.velocity.magnitude);
		Assert.Equal((0f, 1), (tc.Accel, tc.StationsReached));
		Assert.True(Play.Shown("ActionCamera") && Play.Shown("DoorButton"));
		Assert.False(Play.Shown("HUD") || Play.Shown("Station 1"));
		Play.Enter("Station 2");
		Assert.Equal(1, tc.StationsReached);
		Host.Run(1);
		Assert.Equal(0, tc.Scon.engineRb.velocity.magnitude);
		// After boarding, the action ends, a message shows and the train moves again within a
		// second.
		Play.Board();
		Assert.False(tc.inAction || Play.Shown("ActionCamera"));
		Assert.Equal("More Passengers are waiting", tc.msgText.text);
		Assert.True(Play.Shown("Message") && Play.Shown("HUD"));
		Host.Run(1);
		Assert.True(tc.Scon.engineRb.velocity.magnitude > 0);
	}

	[Theory]
	[InlineData(250, 2)]
	[InlineData(1000, 3)]
	public void TheLastStationEndsTheLevelWithStars(int xp, int stars)
	{
		TrainController tc = Play.Started();
		Play.Enter("Station 1");
		Play.Board();
		// 250 XP gives 2 stars and 1000 gives 3. LevelComplete loads between 4.9 s and 5.1 s after
		// the last station.
		tc.updateXP(xp);
		Play.Enter("Station 2");
		Assert.Equal(Gamestate.LevelCompleted, tc.State);
		Assert.False(Play.Shown("Passengers") || Play.Shown("Door 1") || Play.Shown("Station 2") || Play.Shown("DoorButton"));
		Assert.True(Play.Shown("ActionCamera"));
		Assert.False(BGSoundManager.instance.Sources[4].isPlaying);
		Host.Run(4.9f);
		Assert.Equal("Level", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("LevelComplete", Application.loadedLevelName);
		Assert.Equal(stars, tc.LevelStars);
	}

	[Fact]
	public void AFuelStationStopsTheTrainWithoutCounting()
	{
		TrainController tc = Play.Started();
		tc.AccelSlider.value = 1;
		Host.Run(1);
		// A fuel stop halts the train, removes its trigger and leaves StationsReached at 0.
		Play.Enter("Fuel Station");
		Assert.Equal(0, tc.Scon.engineRb.velocity.magnitude);
		Assert.Equal(0, tc.StationsReached);
		Assert.False(Play.Shown("Fuel Station"));
	}
}
