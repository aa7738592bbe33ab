using UnityEngine;
using Xunit;

// The engine stand-in is static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the start's scenes afresh, and does the host's part as the start does.
/// </summary>
static class Play
{
	public static void Fresh()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
	}

	public static TrainSelection Menu()
	{
		Application.LoadLevel("TrainSelection");
		Host.Run(Host.FrameTime);
		return GameObject.Find("TrainSelection").GetComponent<TrainSelection>();
	}

	public static TrainController Level(int level = 1, int train = 1)
	{
		PlayerPrefs.SetInt("SelectedLevel", level);
		PlayerPrefs.SetInt("SelTrain", train);
		Application.LoadLevel("Level");
		Host.Run(Host.FrameTime);
		return TrainController.instance;
	}

	/// <summary>The objective popup's button, then boarding at the first platform.</summary>
	public static TrainController Started(int level = 1)
	{
		TrainController tc = Level(level);
		Scenes.ObjectiveButton();
		Board();
		return tc;
	}

	public static void Board() => Scenes.Board(stage => { });

	public static void Enter(string trigger) => Scenes.Enter(GameObject.Find(trigger), GameObject.Find("EngineCollider"));
	public static bool Shown(string name) => GameObject.Find(name) != null;
}
