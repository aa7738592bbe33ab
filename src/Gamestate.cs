/// <summary>
/// State of a level.
/// </summary>
public enum Gamestate {
	Active,
	Paused,
	LevelCompleted
}
