// The start: plays the engine host's part. It registers the scenes, loads "Splash", feeds the
// player's typed commands to the game as input and prints the screen as text after each one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game as a console session. Main starts a build, then for each input line Do parses one
/// command and sets that frame's input or clicks a shown UI button through Press. It then steps the
/// scene manager one or more frames, and Screen prints the scene as text. Objects and Tree walk the
/// scene parent first, and Find takes the first object of a name in that order; Press, Screen and
/// OnScreen all lean on this. Start has to run before Do, since it registers the scenes and loads
/// Splash.
/// </summary>
public static class Host
{
	/// <summary>
	/// Returned as the reply whenever a command can't be parsed or names nothing known, and such a
	/// command steps no frames.
	/// </summary>
	const string Commands = "commands: wait S | key 1..7 | key esc | scroll up | scroll down | click X Y | press start|play|pause|music|restart|submit|highscores|fire|flare|thunder|storm|earth|arcane|blast";

	/// <summary>
	/// Backs Press's default case. The lookup runs only inside the click, so an unknown name throws
	/// KeyNotFoundException only when the spell container is shown, and Do then turns that into the
	/// usage text.
	/// </summary>
	static readonly Dictionary<string, Action<SpellSelector>> spellIcons = new Dictionary<string, Action<SpellSelector>>
	{
		{ "fire", s => s.selectFireSpell() }, { "flare", s => s.selectFlareSpell() }, { "thunder", s => s.selectThunderSpell() },
		{ "storm", s => s.selectStormSpell() }, { "earth", s => s.selectEarthSpell() }, { "arcane", s => s.selectArcaneSpell() },
		{ "blast", s => s.selectBlastSpell() }
	};

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "web");
		Console.WriteLine(Screen());
		string line;
		while (!SceneManager.quitRequested && (line = Console.ReadLine()) != null)
		{
			string reply = Do(line);
			if (reply != "")
			{
				Console.WriteLine(reply);
			}
			Console.WriteLine(Screen());
		}
	}

	/// <summary>
	/// build is "web" (LeaderboardKongregate) or "android" (LeaderboardScript).
	/// </summary>
	public static void Start(string build)
	{
		Scenes.Register(build == "android");
		SceneManager.quitRequested = false;
		SceneManager.LoadScene("Splash");
	}

	/// <summary>
	/// Runs one command and its frames; returns what the host has to say, if anything.
	/// </summary>
	public static string Do(string command)
	{
		// An empty or blank line leaves no words, so words[0] throws IndexOutOfRangeException and
		// the usage text comes back.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string reply = "";
		int frames = 1;
		try
		{
			switch (words[0])
			{
				case "wait":
					// Each second becomes 50 frames of 0.02 s at time scale 1, so 'wait 1.5' gives
					// 75 frames. 'wait 0' or a negative wait rounds to 0 or less and is raised to
					// 1.
					frames = Math.Max(1, (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 50));
					break;
				case "key":
					// 'esc' is coded as 0, and 'key 3' gives Alpha1 + 2, that is Alpha3.
					int number = words[1] == "esc" ? 0 : int.Parse(words[1]);
					if (number < 0 || number > 7)
					{
						return Commands;
					}
					Input.PressKey(number == 0 ? KeyCode.Escape : KeyCode.Alpha1 + number - 1);
					break;
				case "scroll":
					// Any word but up or down throws, so it falls into the usage text.
					Input.Scroll(words[1] == "up" ? 0.1f : words[1] == "down" ? -0.1f : throw new FormatException());
					break;
				case "click":
					Input.Click(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
					break;
				case "press":
					reply = Press(words[1]);
					break;
				default:
					return Commands;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is KeyNotFoundException)
		{
			return Commands;
		}
		// Stops early once a frame requests quit.
		for (int i = 0; i < frames && !SceneManager.quitRequested; i++)
		{
			SceneManager.Step();
		}
		return reply;
	}

	/// <summary>
	/// A click on a UI button, wired as in the scene; a button that is not shown takes no press.
	/// </summary>
	static string Press(string name)
	{
		GameObject board = Find("Leaderboard");
		Action click;
		GameObject button;
		switch (name)
		{
			case "start":
				button = Find("StartButton");
				click = () => Find("IntroText").GetComponent<TyperScript>().OnButtonClick();
				break;
			case "play":
				button = Find("PlayButton");
				click = () => Find("IntroText").GetComponent<TyperScript>().OnButtonChildClick();
				break;
			case "pause":
				button = Find("PauseButton");
				click = () => button.GetComponent<PauseScript>().PauseGame();
				break;
			case "music":
				button = Find("Player");
				// The music press targets the Player object itself, which has no Image, so it
				// counts as shown whenever Player is active.
				click = () => button.GetComponent<SoundController>().StopMusic();
				break;
			case "restart":
				button = Find("RestartButton");
				click = () => button.GetComponent<Restart>().RestartGame();
				break;
			case "submit":
				button = Find("Submit");
				click = () =>
				{
					// The Level scene gives the board just one of these two components, so one
					// call runs and the null check skips the other.
					board.GetComponent<LeaderboardKongregate>()?.OnSubmitClick();
					board.GetComponent<LeaderboardScript>()?.OnSubmitClick();
				};
				break;
			case "highscores":
				button = Find("Highscores");
				click = () => board.GetComponent<LeaderboardScript>()?.OnHighscoresClick();
				break;
			default:
				button = Find("SpellContainer");
				click = () => spellIcons[name](button.GetComponent<SpellSelector>());
				break;
		}
		// Shown means found, active in the hierarchy and without a disabled Image. An object with
		// no Image passes, as PlayButton does once active, while RestartButton is refused until
		// its Image is enabled.
		if (button == null || !button.activeInHierarchy || button.GetComponent<Image>()?.enabled == false)
		{
			return "The " + name + " button is not shown.";
		}
		click();
		return "";
	}

	/// <summary>
	/// Every object of the loaded scene, active or not.
	/// </summary>
	public static IEnumerable<GameObject> Objects()
	{
		// Roots come in the scene manager's order and each tree lists a parent before its
		// children, so Find returns the first of several same-named objects, such as the first
		// Portal.
		foreach (GameObject root in SceneManager.GetRootGameObjects())
		{
			foreach (GameObject go in Tree(root.transform))
			{
				yield return go;
			}
		}
	}

	static IEnumerable<GameObject> Tree(Transform t)
	{
		yield return t.gameObject;
		for (int i = 0; i < t.childCount; i++)
		{
			foreach (GameObject go in Tree(t.GetChild(i)))
			{
				yield return go;
			}
		}
	}

	public static GameObject Find(string name)
	{
		return Objects().FirstOrDefault(go => go.name == name);
	}

	/// <summary>
	/// Where a point shows on the screen, in pixels from the bottom left.
	/// </summary>
	public static Vector3 OnScreen(Vector3 position)
	{
		return Find("Player").GetComponent<Camera>().WorldToScreenPoint(position);
	}

	public static string Screen()
	{
		StringBuilder screen = new StringBuilder();
		screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "[{0}] time {1:0.00} s, time scale {2}", SceneManager.sceneName, Time.timeSinceLevelLoad, Time.timeScale));
		GameObject intro = Find("IntroText");
		if (intro != null && intro.activeInHierarchy)
		{
			screen.AppendLine("Intro: " + intro.GetComponent<Text>().text);
		}
		GameObject hud = Find("HUD");
		if (hud == null)
		{
			return screen.ToString();
		}
		Image hp = Find("HpFill").GetComponent<Image>();
		// The container's own Image comes first, so FindIndex starts at 1 and prints 1 for Fire
		// through 7 for Blast, or -1 when no icon is enabled. Inactive icon objects drop out and
		// would shift these numbers.
		Image[] icons = Find("SpellContainer").transform.GetComponentsInChildren<Image>();
		GameObject sunLight = Find("SunLight");
		// The HP colour reads white or red only on an exact match and orange for any other colour.
		screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "HUD {0}: HP {1:0.00} {2}, MP {3:0.00}, spell {4}, portals {5}, music {6}, sky {7}, sun {8}",
			hud.GetComponent<Canvas>().enabled ? "shown" : "hidden", hp.fillAmount, hp.color == Color.white ? "white" : hp.color == Color.red ? "red" : "orange",
			Find("MpFill").GetComponent<Image>().fillAmount, Array.FindIndex(icons, 1, i => i.enabled), Find("Score").GetComponent<Text>().text,
			Find("Player").GetComponent<AudioSource>().volume, RenderSettings.skybox?.name, sunLight.GetComponent<Light>().enabled ? "on" : "off"));
		foreach (EnemyController enemy in Objects().Select(go => go.GetComponent<EnemyController>()).Where(e => e != null))
		{
			Vector3 at = OnScreen(enemy.transform.position);
			screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}: hp {1:0.00}{2}{3}, playing {4}, at {5:0},{6:0}, distance {7:0.0}",
				enemy.tag, enemy.hpChildBar == null ? 1 : enemy.hpChildBar.GetComponent<Image>().fillAmount, enemy.burnt ? ", burnt" : "",
				enemy.paralyzed ? ", paralysed" : "", enemy.GetComponent<Animation>().playing, at.x, at.y, at.z));
		}
		foreach (PortalsController portal in Objects().Select(go => go.GetComponent<PortalsController>()).Where(p => p != null))
		{
			Vector3 at = OnScreen(portal.transform.position);
			// Child 1 of a portal is its Slots holder, after the Golem child. Each active slot
			// image prints '*' at alpha exactly 1 and '.' otherwise.
			string slots = new string(portal.transform.GetChild(1).GetComponentsInChildren<Image>().Select(i => i.color.a == 1 ? '*' : '.').ToArray());
			screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "Portal [{0}] at {1:0},{2:0}", slots, at.x, at.y));
		}
		Text gameOver = Find("GameOverText").GetComponent<Text>();
		// Game Over starts at alpha 0 and shows once its alpha is raised.
		if (gameOver.color.a > 0)
		{
			screen.AppendLine(gameOver.text);
		}
		GameObject board = Find("Leaderboard");
		string buttons = string.Join(" and ", new[] { "Submit", "Highscores" }.Where(b => Find(b).activeInHierarchy));
		if (buttons != "")
		{
			screen.AppendLine(board.GetComponent<Text>().text + " [" + buttons + "]");
		}
		if (Find("RestartButton").GetComponent<Image>().enabled)
		{
			screen.AppendLine("[Restart]");
		}
		return screen.ToString();
	}
}
