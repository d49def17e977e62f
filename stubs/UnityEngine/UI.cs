// Stand-in for the Unity engine's uGUI components (see README): they hold what the game's scripts
// set, and a button calls its listeners when the host taps it.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : UnityEvent { }

		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Scrollbar : Behaviour
	{
		public float value;
	}

	public class ScrollRect : Behaviour { }
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>Imported by the results screens, nothing of it called.</summary>
	internal class Unused { }
}
