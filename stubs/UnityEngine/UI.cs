// Stand-in for the Unity engine: the uGUI Image and Text, which write what a player would see to
// standard output.
namespace UnityEngine.UI
{
	public class Image : Component
	{
		private Color shownColor = Color.white;
		private Sprite shownSprite;

		public Color color
		{
			get { return shownColor; }
			set
			{
				shownColor = value;
				Engine.Print("image " + gameObject.name + " " + value);
			}
		}

		public Sprite sprite
		{
			get { return shownSprite; }
			set
			{
				shownSprite = value;
				Engine.Print("image " + gameObject.name + " " + value.name);
			}
		}
	}

	public class Text : TextComponent
	{
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Only gives the namespace that ButtonScript imports; the host delivers the events itself.
	/// </summary>
	public class EventSystem : MonoBehaviour
	{
	}
}
