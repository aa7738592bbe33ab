using UnityEngine;

/// <summary>
/// Counts the level's time down once a second; at zero the level times out unless it is completed.
/// </summary>
public class Timer : MonoBehaviour {
	public void startTimer(int seconds)
	{
		TrainController.instance.time = seconds;
		TrainController.instance.TimerText.text = seconds.ToString ();
		InvokeRepeating ("CountDown", 1, 1);
	}
	void CountDown()
	{
		TrainController controller = TrainController.instance;
		if (controller.time > 0) {
			controller.time--;
			controller.TimerText.text = controller.time.ToString ();
		}
		if (controller.time == 0 && controller.State != Gamestate.LevelCompleted) {
			controller.TimeOut ();
		}
	}
}
