// Plays the game through the start's scenes and commands, from a freshly loaded scene each time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	public static StringWriter log;

	public static void Start(string build = "web", int seed = 1)
	{
		Time.timeScale = 1;
		GameController.portalsDestroyed = 0;
		UnityEngine.Random.InitState(seed);
		log = new StringWriter();
		Console.SetOut(log);
		Host.Start(build);
	}

	/// <summary>
	/// The level, with the intro passed and play begun.
	/// </summary>
	public static void Begin(string build = "web", int seed = 1)
	{
		Start(build, seed);
		Do("wait 7.1", "press start", "press play");
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Assert.Equal("", Host.Do(command));
		}
	}

	public static T Get<T>(string name)
	{
		return Host.Find(name).GetComponent<T>();
	}

	public static Spell.SpellController Spells { get { return Get<Spell.SpellController>("Player"); } }

	/// <summary>
	/// Chooses the spell by key, waits for the mana it needs and clicks on the point.
	/// </summary>
	public static void Cast(int spell, Vector3 at)
	{
		float[] needed = { 0.1f, 0.2f, 0.1f, 0.2f, 0.3f, 0.4f, 0.9f };
		Do("key " + spell);
		for (int i = 0; i < 100 && Spells.mana < needed[spell - 1]; i++)
		{
			Do("wait 0.1");
		}
		Vector3 screen = Host.OnScreen(at);
		Do(string.Format(CultureInfo.InvariantCulture, "click {0} {1}", screen.x, screen.y));
	}

	public static List<EnemyController> Enemies()
	{
		return Host.Objects().Select(go => go.GetComponent<EnemyController>()).Where(e => e != null).ToList();
	}

	/// <summary>
	/// Waits up to 60 s for an enemy with that tag to walk in.
	/// </summary>
	public static EnemyController WaitFor(string tag)
	{
		for (int i = 0; i < 600 && !Enemies().Any(e => e.tag == tag && e.hpChildBar != null); i++)
		{
			Do("wait 0.1");
		}
		return Enemies().First(e => e.tag == tag);
	}

	/// <summary>
	/// Lights the seven slots of each portal, spell by spell.
	/// </summary>
	public static void LightPortals(int portals)
	{
		List<Vector3> targets = Host.Objects().Where(go => go.GetComponent<PortalsController>() != null).Take(portals).Select(go => go.transform.position).ToList();
		for (int spell = 1; spell <= 7; spell++)
		{
			foreach (Vector3 portal in targets)
			{
				Cast(spell, portal);
			}
		}
		Do("wait 2");
	}
}
