// The player's side of the start: the commands of the README, run against the engine stand-in.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
	public const float FrameTime = 0.02f;

	/// <summary>Installs the scenes and loads the first one; a first "LEVEL<n>" sets the level number as the legacy menu does when it opens one.</summary>
	public static void Start(string scene)
	{
		Scenes.Install();
		int level;
		if (scene.StartsWith("LEVEL") && int.TryParse(scene.Substring(5), out level)) Menu.Levelnumber = level;
		SceneManager.LoadScene(scene);
		Engine.RunFrame(FrameTime);
	}

	/// <summary>Runs one command line; returns what it has to say (show's report, or why it could not run).</summary>
	public static string Do(string line)
	{
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return string.Empty;
		if (w[0] == "key" && w.Length > 2) w = new[] { w[0], string.Join(" ", w, 1, w.Length - 1) };
		if ((w[0] == "touch" || w[0] == "leave") && w.Length > 3) w = SplitNames(w);
		switch (w[0] + "/" + w.Length)
		{
			case "press/2": return Press(w[1]);
			case "click/3":
				Engine.SetMouse(Number(w[1]), Number(w[2]), true);
				Engine.RunFrame(FrameTime);
				Engine.SetMouse(Number(w[1]), Number(w[2]), false);
				Engine.RunFrame(FrameTime);
				return string.Empty;
			case "key/2":
				Engine.HoldKey(w[1]);
				Engine.RunFrame(FrameTime);
				return string.Empty;
			case "touch/3":
			case "leave/3":
				GameObject self = GameObject.Find(w[1]), other = GameObject.Find(w[2]);
				if (self == null || other == null) return "no active object " + (self == null ? w[1] : w[2]);
				Engine.Contact(self, other, w[0] == "touch");
				Engine.RunFrame(FrameTime);
				return string.Empty;
			case "drag/5":
				Drag(Number(w[1]), Number(w[2]), Number(w[3]), Number(w[4]));
				return string.Empty;
			case "wait/2":
				Wait(Number(w[1]));
				return string.Empty;
			case "show/1": return Show();
		}
		return "unknown command: " + line;
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Engine.RunFrame(FrameTime);
	}

	/// <summary>touch and leave: the two names split where both are active objects, else the last name takes the rest.</summary>
	static string[] SplitNames(string[] w)
	{
		for (int i = 2; i < w.Length; i++)
		{
			string self = string.Join(" ", w, 1, i - 1), other = string.Join(" ", w, i, w.Length - i);
			if (GameObject.Find(self) != null && GameObject.Find(other) != null) return new[] { w[0], self, other };
		}
		return new[] { w[0], w[1], string.Join(" ", w, 2, w.Length - 2) };
	}

	/// <summary>The mouse goes down at the first point, moves to the second 10 pixels a frame with "Drag Button" held, then goes up.</summary>
	static void Drag(float x1, float y1, float x2, float y2)
	{
		int steps = Math.Max(1, (int)Math.Ceiling(Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)) / 10));
		Engine.SetMouse(x1, y1, true);
		Engine.RunFrame(FrameTime);
		for (int i = 1; i <= steps; i++)
		{
			Engine.SetMouse(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps, true);
			Engine.HoldKey("Drag Button");
			Engine.RunFrame(FrameTime);
		}
		Engine.SetMouse(x2, y2, false);
		Engine.RunFrame(FrameTime);
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static string Press(string name)
	{
		GameObject g = GameObject.Find(name);
		Button b = g == null ? null : g.GetComponent<Button>();
		if (b == null) return "no active button " + name;
		if (!b.enabled || !b.interactable) return name + " does not take taps now";
		b.onClick.Invoke();
		Engine.RunFrame(FrameTime);
		return string.Empty;
	}

	/// <summary>The scene, the texts, images, skins, on-screen GUITextures and buttons of active objects, what IMGUI drew, and the saved progress.</summary>
	public static string Show()
	{
		StringBuilder s = new StringBuilder("scene " + SceneManager.GetActiveScene().name + "\n");
		StringBuilder buttons = new StringBuilder();
		foreach (GameObject g in Engine.SceneObjects())
		{
			if (!g.activeInHierarchy) continue;
			Text t = g.GetComponent<Text>();
			GUIText gt = g.GetComponent<GUIText>();
			TextMesh tm = g.GetComponent<TextMesh>();
			Button b = g.GetComponent<Button>();
			if (t != null && t.enabled && t.text != string.Empty) s.Append("text " + g.name + ": " + t.text + "\n");
			if (gt != null && gt.enabled && gt.text != string.Empty) s.Append("text " + g.name + ": " + gt.text + "\n");
			GUITexture gx = g.GetComponent<GUITexture>();
			if (gx != null && gx.enabled && gx.color.a > 0)
			{
				Rect r = gx.GetScreenRect();
				if (r.xMax > 0 && r.x < Screen.width && r.yMax > 0 && r.y < Screen.height)
					s.Append("texture " + g.name + " at " + Mathf.Round(r.x + r.width / 2) + " " + Mathf.Round(r.y + r.height / 2) + "\n");
			}
			Image im = g.GetComponent<Image>();
			if (im != null && im.enabled && im.sprite != null) s.Append("image " + g.name + ": " + im.sprite.name + "\n");
			if (tm != null && tm.text != string.Empty) s.Append("text " + g.name + ": " + tm.text + "\n");
			Renderer rd = g.GetComponent<Renderer>();
			if (rd != null && rd.material.mainTexture != null) s.Append("skin " + g.name + ": " + rd.material.mainTexture.name + "\n");
			if (b != null && b.enabled && b.interactable) buttons.Append(" " + g.name);
		}
		if (buttons.Length > 0) s.Append("buttons:" + buttons + "\n");
		foreach (string d in Engine.Drawn) s.Append("gui " + d + "\n");
		s.Append("coins " + StoreManager.GetCoins() + ", cash " + PlayerPrefs.GetInt(gameEnum.Earnedcash)
			+ ", total score " + PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0)
			+ ", levels unlocked " + PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked, 1)
			+ ", time scale " + Time.timeScale);
		return s.ToString();
	}
}
