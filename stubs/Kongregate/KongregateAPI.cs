// Stand-in for Kongregate's stats service, which can't be reached here: it keeps, per stat, the
// highest value submitted and logs the stat and the value kept. It is not Kongregate's code.
using System;
using System.Collections.Generic;

public static class KongregateAPI
{
	static readonly Dictionary<string, int> stats = new Dictionary<string, int>();

	public static void SubmitData(string statName, int value)
	{
		stats[statName] = stats.TryGetValue(statName, out int best) ? Math.Max(best, value) : value;
		Console.WriteLine("Kongregate stat " + statName + ": " + stats[statName]);
	}
}
