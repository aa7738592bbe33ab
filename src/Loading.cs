using UnityEngine;

/// <summary>
/// The Loading scene: it loads LevelToGO.
/// </summary>
public class Loading : MonoBehaviour {
	public static string LevelToGO;
	void Start()
	{
		Application.LoadLevel (LevelToGO);
	}
}
