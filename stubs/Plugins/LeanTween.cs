// Stand-in for the LeanTween plug-in (see README): moves the x, y of GUI rects with an ease-out
// quad, driven from the frame loop by a small behaviour on a "~LeanTween" object.
using System.Collections.Generic;
using UnityEngine;

public class LTRect
{
	public LTRect(float x, float y, float width, float height) { rect = new Rect(x, y, width, height); }
	public Rect rect { get; set; }
}

public enum LeanTweenType { easeOutQuad }

public class LeanTween
{
	static Driver driver;

	/// <summary>Moves the rect's x, y from where they are to the point; a new move of the rect replaces the old.</summary>
	public static void move(LTRect ltRect, Vector2 to, float time, object[] optional)
	{
		if (ltRect == null) return;
		if (driver == null) driver = new GameObject("~LeanTween").AddComponent<Driver>();
		driver.moves[ltRect] = new Move { from = new Vector2(ltRect.rect.x, ltRect.rect.y), to = to, time = time };
	}

	class Move { public Vector2 from, to; public float time, elapsed; }

	class Driver : MonoBehaviour
	{
		public readonly Dictionary<LTRect, Move> moves = new Dictionary<LTRect, Move>();

		void Update()
		{
			foreach (KeyValuePair<LTRect, Move> pair in new List<KeyValuePair<LTRect, Move>>(moves))
			{
				Move m = pair.Value;
				m.elapsed += Time.deltaTime;
				float t = m.elapsed + 1e-5f >= m.time ? 1f : m.elapsed / m.time;
				float f = t * (2f - t);
				Rect r = pair.Key.rect;
				r.x = m.from.x + (m.to.x - m.from.x) * f;
				r.y = m.from.y + (m.to.y - m.from.y) * f;
				pair.Key.rect = r;
				if (t >= 1f) moves.Remove(pair.Key);
			}
		}
	}
}
