// Shared by the tests: each starts from a fresh engine and the game's statics as they were
// before any test ran, then drives the start's scenes with the start's commands.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	static Dictionary<FieldInfo, object> initial;

	protected GameTest()
	{
		if (initial == null) initial = Snapshot();
		foreach (KeyValuePair<FieldInfo, object> f in initial) f.Key.SetValue(null, Copy(f.Value));
		Scenes.EditorTutorial = false;
		Engine.Reset();
	}

	static Dictionary<FieldInfo, object> Snapshot()
	{
		Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
		foreach (Type t in typeof(GameController).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly && !t.IsGenericTypeDefinition) values[f] = Copy(f.GetValue(null));
		return values;
	}

	static object Copy(object v) { return v is Array ? ((Array)v).Clone() : v; }

	/// <summary>Loads the scene as the start does.</summary>
	protected static void Start(string scene) { Player.Start(scene); }

	/// <summary>Runs the start's commands; each must run (show's report is not checked here).</summary>
	protected static void Do(params string[] commands)
	{
		foreach (string c in commands)
		{
			string output = Player.Do(c);
			if (!c.StartsWith("show")) Assert.True(output == string.Empty, c + ": " + output);
		}
	}

	protected static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		Assert.True(g != null, "no active " + name);
		return g;
	}

	/// <summary>The point at the middle of a GUITexture, for click.</summary>
	protected static string At(string name)
	{
		Rect r = Find(name).GetComponent<GUITexture>().GetScreenRect();
		return (r.x + r.width / 2) + " " + (r.y + r.height / 2);
	}

	protected static void NoExceptions() { Assert.Empty(Engine.Exceptions); }
}
