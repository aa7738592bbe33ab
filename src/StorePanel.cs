using UnityEngine;

/// <summary>
/// The menu's store panel; it pops in when it is opened.
/// </summary>
public class StorePanel : MonoBehaviour {
	public void TweenStore()
	{
		iTween.ScaleFrom (gameObject, iTween.Hash ("x", 0.4f, "time", 1f, "easetype", iTween.EaseType.easeOutSine));
	}
}
