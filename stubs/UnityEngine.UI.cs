// Stand-in for Unity's UI (namespace UnityEngine.UI): the members that the scripts call.
namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour { public float value; }
	public class Text : MonoBehaviour { public string text; public Color color; }
	public class Image : MonoBehaviour { public Sprite sprite; }
}
