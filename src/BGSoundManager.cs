using UnityEngine;

/// <summary>
/// Level sounds: Sources 0 the horn, 1 the brake, 2 the door opening, 3 the door closing, 4 the area.
/// </summary>
public class BGSoundManager : MonoBehaviour {
	public static BGSoundManager instance;
	public AudioSource[] Sources;
	void Awake()
	{
		instance = this;
	}
	public void PlaySound(int n)
	{
		Sources [n].Play ();
	}
	public void PlayDoorOpenSound()
	{
		PlaySound (2);
	}
	public void PlayDoorCloseSound()
	{
		PlaySound (3);
	}
	public void PlayAreaRRSound()
	{
		PlaySound (4);
	}
	public void StopAreaRRSound()
	{
		Sources [4].Stop ();
	}
}
