/*
 * Plays the game headless from Main: Application.LoadLevel builds a scene registered by
 * Scenes.Register, and each Host.Run advances frames so Start, Update and timed invokes fire
 * before the screen is printed. The menu is steered through TrainSelection's own methods, and the
 * level through TrainController.instance, which is kept in tc for Level and Board.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: loads the scenes as the engine would and plays once through the menu and a level as a
/// user would, printing what the screen shows at each step.
/// </summary>
public static class Program {
	static TrainController tc;

	static void Main()
	{
		Scenes.Register ();
		// PlayerPrefs outlives LoadLevel, which ends every scene object, so the coins set here are
		// there when the menu is built.
		PlayerPrefs.SetInt ("TotalMoney", 2500);
		Application.LoadLevel ("TrainSelection");
		Host.Run (0.1f);
		TrainSelection menu = GameObject.Find ("TrainSelection").GetComponent<TrainSelection> ();
		Menu ("menu opened", menu);
		menu.Next ();
		Menu ("next train", menu);
		menu.BuyTrain ();
		Menu ("bought it", menu);
		menu.Continue ();
		Console.WriteLine ("continue: scene " + Application.loadedLevelName + ", SelTrain " + PlayerPrefs.GetInt ("SelTrain"));

		// The level selection screen saves the chosen level and loads it.
		PlayerPrefs.SetInt ("SelectedLevel", 1);
		Application.LoadLevel ("Level");
		// This is 55 frames of 0.02 s, so every behaviour's Start has run, and anything invoked up
		// to 1.1 s ahead has fired, before tc is read.
		Host.Run (1.1f);
		tc = TrainController.instance;
		Level ("level started");
		Scenes.ObjectiveButton ();
		Board ("first platform");
		tc.AccelSlider.value = 0.5f;
		Host.Run (4);
		Level ("half throttle");
		tc.UpdateCamIndex ();
		Level ("camera switched");
		GameObject engine = GameObject.Find ("EngineCollider");
		Scenes.Enter (GameObject.Find ("Station 1"), engine);
		Level ("station 1 reached");
		Board ("station 1");
		Host.Run (0.5f);
		Level ("station 1 left");
		tc.AccelLiver.Position = 1;
		Host.Run (5);
		Level ("lever at full throttle");
		Scenes.Enter (GameObject.Find ("Station 2"), engine);
		Level ("last station reached");
		Host.Run (5.1f);
		Console.WriteLine ("level end: scene " + Application.loadedLevelName + ", stars " + tc.LevelStars + ", XP " + tc.TotalXP);
	}

	static void Board(string platform)
	{
		Scenes.Board (stage => Level (platform + ": " + stage));
	}

	static void Menu(string step, TrainSelection menu)
	{
		// Prints the price and Buy while the Buy image is active, and Play otherwise.
		Console.WriteLine (step + ": train " + menu.index + (menu.Buy.gameObject.activeSelf ? ", price " + menu.PriceText.text + ", Buy" : ", Play") + ", coins " + menu.MoneyAvailText.text);
	}

	static void Level(string step)
	{
		// Color is a struct, so Equals compares its fields: only exactly Color.red prints red, and
		// every other colour prints yellow.
		string color = tc.SpeedText.color.Equals (Color.red) ? "red" : "yellow";
		Console.WriteLine (step + ": scene " + Application.loadedLevelName + ", train " + PlayerPrefs.GetInt ("SelTrain")
			+ ", speed " + tc.SpeedText.text + " (" + color + "), limit " + tc.SpeedLimitText.text + ", XP " + tc.XPText.text
			+ ", time " + tc.TimerText.text + ", view " + tc.CurCamView + ", stations " + tc.StationsReached + "/" + tc.TotalStations
			+ (tc.HUD.activeSelf ? "" : ", HUD hidden") + (tc.UIControlles.activeSelf ? ", controls" : "")
			+ (tc.DoorButton.activeSelf ? ", door button " + tc.DoorButton.GetComponent<UnityEngine.UI.Image> ().sprite.name : "")
			+ (tc.msgText.gameObject.activeSelf ? ", message \"" + tc.msgText.text + "\"" : ""));
	}
}
