// Stand-in for the Unity engine's legacy GUI (see README): GUITexture and GUIText elements placed
// in viewport space, and the immediate-mode GUI calls, whose drawn items are kept for the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>The viewport position of the transform times the screen size, plus the pixel inset.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return enabled && gameObject.activeInHierarchy && GetScreenRect().Contains(screenPosition);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize;
		public Color color = Color.white;
	}

	public enum FontStyle { Normal, Bold }

	public enum ScaleMode { StretchToFill }

	public class RectOffset
	{
		public int left, right, top, bottom;
		public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public RectOffset padding = new RectOffset(0, 0, 0, 0);
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState();
	}

	/// <summary>Immediate-mode GUI: rects count y from the top of the screen.</summary>
	public static class GUI
	{
		internal static readonly List<string> drawn = new List<string>();

		static bool Pressed(Rect r)
		{
			return Input.GetMouseButtonDown(0) && r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
		static string Name(Texture t) { return t == null ? "none" : t.name; }

		public static bool Button(Rect position, string text) { drawn.Add("button \"" + text + "\" " + position); return Pressed(position); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { drawn.Add("button [" + Name(image) + "] " + position); return Pressed(position); }
		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add("label \"" + text + "\" " + position); }
		public static void DrawTexture(Rect position, Texture image) { drawn.Add("texture [" + Name(image) + "] " + position); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
	}
}
