using UnityEngine;

/// <summary>
/// Dark overlay of a scene; FadeIn(true) takes it away.
/// </summary>
public class SceneFader : MonoBehaviour {
	public static SceneFader instance;
	public GameObject Overlay;
	void Awake()
	{
		instance = this;
	}
	public void FadeIn(bool fadeIn)
	{
		Overlay.SetActive (!fadeIn);
	}
}
