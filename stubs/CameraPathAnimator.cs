// Stand-in for the camera-path animator, the engine's rendering side: it plays no path.
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour
{
	public void Seek(float percent) { }
	public void Play() { }
}
