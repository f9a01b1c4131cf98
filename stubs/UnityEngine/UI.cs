/*
 * Stand-in for the Unity engine's UI components (UnityEngine.UI): they hold what the scripts set
 * on them and draw nothing.
 */
namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text = "";
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount = 1f;

		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Button : MonoBehaviour {
		/// <summary>The Image on the button's object.</summary>
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class ScrollRect : MonoBehaviour {
		public float verticalNormalizedPosition;
	}
}
