// One test a job of the game, played from the start through its scenes and commands.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test begins from Play.Start or Play.Begin, which reset the shared static state. The game
/// then moves only through Host commands, each answered with an empty string on success.
/// </summary>
public class JobTests
{
	[Fact]
	public void SplashLoadsTheLevelAfterSevenSeconds()
	{
		Play.Start();
		// Brackets the seven seconds from both sides. Still Splash at 6.9 s, and Level by 7.1 s. A
		// load asked for during one frame happens at the start of the next SceneManager.Step.
		Play.Do("wait 6.9");
		Assert.Equal("Splash", SceneManager.sceneName);
		Play.Do("wait 0.2");
		Assert.Equal("Level", SceneManager.sceneName);
	}

	[Fact]
	public void IntroTypesTheStoryInAndPlayBegins()
	{
		Play.Start();
		Play.Do("wait 7.1");
		// Host.Do is called directly because Play.Do asserts an empty answer, and this refusal
		// answers with a message.
		Assert.Equal("The play button is not shown.", Host.Do("press play"));
		Text intro = Play.Get<Text>("IntroText");
		string story = Play.Get<TyperScript>("IntroText").msg;
		// The assertions that follow expect no text for 1.9 s, three to five characters by 2.4 s,
		// and one more character 0.1 s later.
		Play.Do("press start", "wait 1.9");
		Assert.Equal("", intro.text);
		Play.Do("wait 0.5");
		int shown = intro.text.Length;
		Assert.InRange(shown, 3, 5);
		Play.Do("wait 0.1");
		Assert.Equal(story.Substring(0, shown + 1), intro.text);
		Assert.True(GameController.pauseGame);

		Play.Do("press play", "wait 0.5");
		Assert.False(GameController.pauseGame);
		// shownAlpha is color.a times the fade's progress, so 0 means the background's fade
		// finished within 0.5 s.
		Assert.Equal(0, Play.Get<Image>("Background").shownAlpha);
		Assert.False(Host.Find("IntroText").activeInHierarchy);
	}

	[Fact]
	public void HudShowsOverItsTriggerAndTheIntroEndsWithPlay()
	{
		Play.Start();
		Play.Do("wait 7.1");
		Assert.True(Play.Get<Canvas>("HUD").enabled);
		// The trigger must be absent before the intro ends, so the later Contains proves "press
		// play" set it.
		Assert.DoesNotContain("EndIntro", Play.Get<Animator>("Player").triggers);
		Play.Do("press start", "press play");
		Assert.Contains("EndIntro", Play.Get<Animator>("Player").triggers);
	}

	[Fact]
	public void MusicButtonMutesAndRestoresTheMusic()
	{
		Play.Begin();
		AudioSource music = Play.Get<AudioSource>("Player");
		Play.Do("press music");
		Assert.Equal(0, music.volume);
		Play.Do("press music");
		Assert.Equal(0.3f, music.volume);
	}

	[Fact]
	public void PauseButtonStopsAndStartsTimeAndEscQuits()
	{
		Play.Begin();
		Play.Do("press pause");
		// With timeScale 0, Time.now gains 0.02 * 0 per frame, so the clock must not move during
		// the paused second.
		float paused = Time.time;
		Play.Do("wait 1");
		Assert.Equal(paused, Time.time);
		Play.Do("press pause", "wait 1");
		// The expected 1.02 is the waited second plus one more 0.02 s frame at the restored scale,
		// checked to three decimals.
		Assert.Equal(paused + 1.02f, Time.time, 3);
		Play.Do("key esc");
		Assert.True(SceneManager.quitRequested);
	}

	[Fact]
	public void SpellsAreChosenByIconKeyAndWheel()
	{
		Play.Begin();
		SpellSelector selector = Play.Get<SpellSelector>("SpellContainer");
		Play.Do("press flare", "wait 1");
		Assert.Equal(1, selector.spellSelected);
		Assert.Equal(new[] { "Flare" }, Highlighted());
		// The point (400, 300) is the centre of the 800 x 600 screen, so ScreenToWorldPoint gives
		// a local x and y of 0: straight along the camera's forward.
		Play.Do("click 400 300");
		Assert.NotNull(Host.Find("FlareSpell"));
		Assert.Null(Host.Find("FireSpell"));
		Play.Do("scroll up");
		Assert.Equal(2, selector.spellSelected);
		// Keys are 1-based and spellSelected is 0-based, so "key 6" gives 5.
		Play.Do("key 6");
		Assert.Equal(5, selector.spellSelected);
		Assert.Equal(new[] { "Arcane" }, Highlighted());
	}

	static string[] Highlighted()
	{
		Transform container = Host.Find("SpellContainer").transform;
		// Only the first seven children are read. The names of those whose Image is enabled are
		// the highlighted spells.
		return Enumerable.Range(0, 7).Select(container.GetChild).Where(t => t.GetComponent<Image>().enabled).Select(t => t.gameObject.name).ToArray();
	}

	[Fact]
	public void ClickCastsTheSpellTowardTheCursorAndManaRefills()
	{
		Play.Begin();
		Play.Do("click 600 400");
		// Fire is spell 1, which Play.Cast lists as needing 0.1, so full mana of 1 drops to 0.9.
		Assert.Equal(0.9f, Play.Spells.mana, 3);
		// One 0.02 s frame, in which SceneManager.Step sends Awake and Start to the spell's new
		// scripts.
		Play.Do("wait 0.02");
		Rigidbody spell = Play.Get<Rigidbody>("FireSpell");
		// In camera space, (600, 400) at depth 1000 is (0.5 * tanHalfWidth * 1000, 1/3 *
		// tanHalfHeight * 1000, 1000), which is about (385, 192.5, 1000).
		Vector3 toCursor = Play.Spells.mainCamera.ScreenToWorldPoint(new Vector3(600, 400, 1000)).normalized;
		Assert.Equal(0, (spell.velocity.normalized - toCursor).magnitude, 3);
		Play.Do("wait 0.48");
		Assert.InRange(Play.Spells.mana, 0.91f, 1);
		Assert.Equal(Play.Spells.mana, Play.Get<Image>("MpFill").fillAmount);
		Play.Do("wait 2.6");
		Assert.Null(Host.Find("FireSpell"));
		float mana = Play.Spells.mana;
		Play.Do("key 5", "click 400 300");
		// Spell 5 is listed at 0.3 in Play.Cast, so one click after "key 5" takes exactly that.
		Assert.Equal(mana - 0.3f, Play.Spells.mana, 2);
	}

	[Theory]
	[InlineData(100)]
	[InlineData(99)]
	public void EnemiesSpawnTwoSecondsAfterPlay(int rate)
	{
		// Both rates are expected to give the same timing: no enemy by 1.9 s, and at least one by
		// 11.9 s.
		Play.Begin("web", 3);
		Play.Get<EnemySpawnScript>("EnemySpawner").rate = rate;
		Play.Do("wait 1.9");
		Assert.Empty(Play.Enemies());
		Play.Do("wait 10");
		Assert.NotEmpty(Play.Enemies());
		Assert.All(Play.Enemies(), e => Assert.Contains(e.tag, new[] { "Goblin", "Skeleton" }));
	}

	[Fact]
	public void SpellHitsHurtEnemiesUntilTheyDieIntoRagdolls()
	{
		Play.Begin("web", 2);
		EnemyController goblin = Play.WaitFor("Goblin");
		Image bar = goblin.hpChildBar.GetComponent<Image>();
		Play.Cast(1, goblin.transform.position);
		Play.Do("wait 2");
		// One fire hit is expected to take a tenth off the enemy's bar.
		Assert.Equal(0.9f, bar.fillAmount, 3);
		Assert.NotEqual(0, goblin.GetComponents<AudioSource>().Sum(voice => voice.plays));
		// Leaves less than one hit's worth of health, so the second cast must kill.
		bar.fillAmount = 0.05f;
		Play.Cast(1, goblin.transform.position);
		Play.Do("wait 2");
		Assert.DoesNotContain(goblin.gameObject, Host.Objects());
		Assert.Equal(1, Play.Get<ScoreManagerScript>("Score").enemiesKilled);
		Assert.NotEqual(Vector3.zero, Play.Get<Rigidbody>("Ragdoll").velocity);
	}

	[Fact]
	public void EnemiesReachingThePlayerTakeLifeAndEarthHeals()
	{
		Play.Begin();
		GetHitController hitArea = Play.Get<GetHitController>("HitArea");
		// Up to 300 waits of 0.1 s, so 30 s for the first enemy to reach the player.
		for (int i = 0; i < 300 && hitArea.playerLife == 1; i++)
		{
			Play.Do("wait 0.1");
		}
		Play.Do("wait 0.1");
		// Life is checked 0.1 s after the first drop and must be exactly one hit of 0.1 down.
		Assert.Equal(0.9f, hitArea.playerLife, 3);
		Assert.Contains("Hit", Play.Get<Animator>("BloodImage").triggers);
		Assert.Equal(1, Play.Get<AudioSource>("HitArea").plays);

		Image[] bars = Play.Enemies().Where(e => e.hpChildBar != null).Select(e => e.hpChildBar.GetComponent<Image>()).ToArray();
		float life = hitArea.playerLife;
		// The bar's grandparent position is used as the aim point, so the earth spell lands among
		// the enemies.
		Play.Cast(5, bars[0].transform.parent.parent.position);
		Play.Do("wait 1.5");
		int hits = bars.Count(bar => bar.fillAmount < 1);
		Assert.InRange(hits, 1, bars.Length);
		// Each enemy hit by earth is expected to heal 0.008. Three hurt bars, for example, give
		// life + 0.024.
		Assert.Equal(life + 0.008f * hits, hitArea.playerLife, 4);
	}

	[Fact]
	public void PortalsFallToAllSevenSpellsAndTheThirdWins()
	{
		Play.Begin();
		// Seven casts per portal, one of each spell, so two portals take fourteen casts.
		Play.LightPortals(2);
		Assert.Equal(2, GameController.portalsDestroyed);
		Assert.Equal("2", Play.Get<Text>("Score").text);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Get<Image>("RestartButton").enabled);
		Play.LightPortals(1);
		// The third portal is expected to stop time and show the restart button.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Get<Image>("RestartButton").enabled);
	}

	[Fact]
	public void WebWinPanelSubmitsTheScoreToKongregate()
	{
		Play.Begin();
		Play.LightPortals(3);
		Assert.StartsWith("Congratulations! You beat the game in", Play.Get<Text>("Leaderboard").text);
		Assert.True(Host.Find("Submit").activeInHierarchy && Host.Find("Highscores").activeInHierarchy);
		Play.Do("press submit");
		// Worked example: after 100 s of level time with full life, (int)(1 + 1000) = 1001. The
		// text is searched in log, since Play.Start points Console at it.
		int score = (int)(1 / Time.timeSinceLevelLoad * 100 + Play.Get<GetHitController>("HitArea").playerLife * 1000);
		Assert.Contains("Kongregate stat HighScore: " + score, Play.log.ToString());
	}

	[Fact]
	public void AndroidWinPanelPutsTheScoreOnTheGooglePlayBoard()
	{
		Play.Begin("android");
		Assert.Contains("Connected!", Play.log.ToString());
		Assert.Contains("highscores not found", Play.log.ToString());
		Play.LightPortals(3);
		Play.Do("press submit", "press highscores");
		long score = (long)(1 / Time.timeSinceLevelLoad * 100 + Play.Get<GetHitController>("HitArea").playerLife * 1000);
		Assert.Contains("Leaderboard highscores: you " + score, Play.log.ToString());
		Play.Do("press restart", "wait 0.1");
		Assert.Contains("highscores  score" + score, Play.log.ToString());
	}

	[Fact]
	public void GameOverAtNoLifeAndRestartBringsTheIntroBack()
	{
		Play.Begin();
		// Refused while the button is hidden; Host.Do answers with the message instead of an empty
		// string.
		Assert.Equal("The restart button is not shown.", Host.Do("press restart"));
		// Below one hit of 0.1, so the next hit should end the game within the loop's 30 s.
		Play.Get<GetHitController>("HitArea").playerLife = 0.05f;
		for (int i = 0; i < 300 && Time.timeScale > 0; i++)
		{
			Play.Do("wait 0.1");
		}
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Play.Get<Text>("GameOverText").color.a);
		Assert.True(Play.Get<Text>("Text").enabled);

		// One that was a step short of the player reaches it in the frame of the click.
		Vector3 player = Host.Find("HitArea").transform.position;
		// Ordering by distance and taking Last moves the enemy farthest from the player onto it.
		Play.Enemies().OrderBy(e => (e.transform.position - player).magnitude).Last().transform.position = player;
		Play.Do("press restart");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, GameController.portalsDestroyed);
		Assert.Equal(0, Play.Get<Text>("GameOverText").color.a);
		Assert.True(Host.Find("StartButton").activeInHierarchy);
	}

	[Fact]
	public void SunAndSkyFollowTheClock()
	{
		Play.Start();
		Play.Do("wait 7.1");
		int hour = DateTime.Now.Hour;
		// The hour picks the sky: 9 to 16 Day, 17 and 18 Dawn, 7 and 8 Twilight, all others Night.
		// For example, 18 gives Dawn.
		string sky = hour >= 9 && hour < 17 ? "Day" : hour >= 17 && hour < 19 ? "Dawn" : hour >= 7 && hour < 9 ? "Twilight" : "Night";
		Light sunLight = Play.Get<Light>("SunLight");
		// The light is set opposite to what is expected and the skybox is cleared, so one frame
		// must set both.
		sunLight.enabled = sky == "Night";
		RenderSettings.skybox = null;
		Play.Do("wait 0.02");
		Assert.Equal(sky, RenderSettings.skybox.name);
		Assert.Equal(sky != "Night", sunLight.enabled);
		// Minutes since 07:00 times 6000 * 15 / 360000, which is 0.25° a minute, plus a term that
		// grows with Time.time. For example, 13:00 is 360 minutes, giving 90°.
		float angle = (hour * 60 + DateTime.Now.Minute - 420) * 6000 * 15f / 360000 + 0.0000727f * Mathf.Rad2Deg * Time.time;
		Vector3 expected = Quaternion.Euler(0, 90, angle) * Vector3.up, shown = Host.Find("Sun").transform.up;
		Assert.Equal(0, (expected - shown).magnitude, 2);
	}
}
