// Stand-in for the Unity engine: the UI components the scripts use (UnityEngine.UI) and one type of
// UnityEngine.EventSystems, which the scripts only name in a using.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public float fillAmount = 1f;
	}

	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
	}
}
