// Stand-in for the game's level server (see README), kept in memory: it stores a level's data
// under a new code with its maker's name and a play count, gives it back by code, and lists the
// levels in upload order.
using System.Collections.Generic;

public class LevelServer
{
	public class Level
	{
		public string code, maker, data;
		public int plays;
	}

	static readonly List<Level> levels = new List<Level>();

	/// <summary>Stores the level and returns its new code.</summary>
	public static string Save(string maker, string data)
	{
		Level level = new Level { code = "UL" + (1001 + levels.Count), maker = maker, data = data };
		levels.Add(level);
		return level.code;
	}

	/// <summary>The level of that code, counting a play; null when there is none.</summary>
	public static Level Get(string code)
	{
		Level level = levels.Find(l => l.code == code);
		if (level != null) level.plays++;
		return level;
	}

	/// <summary>Up to count levels from number first, counted from 1 in upload order.</summary>
	public static List<Level> List(int first, int count)
	{
		int from = System.Math.Max(first - 1, 0);
		return levels.GetRange(System.Math.Min(from, levels.Count), System.Math.Max(0, System.Math.Min(count, levels.Count - from)));
	}
}
