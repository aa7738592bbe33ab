/// <summary>
/// Why a level was failed.
/// </summary>
public enum FailType {
	Crashed,
	TimeOut,
	WrongStation
}
