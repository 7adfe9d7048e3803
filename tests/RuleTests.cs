// The rules, branches and error paths that the jobs rest on.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests
{
	[Fact]
	public void NoCastBeforePlayOrWhenManaIsShort()
	{
		Play.Start();
		// A click before the intro is passed must not create a spell.
		Play.Do("wait 7.1", "click 400 300");
		Assert.Null(Host.Find("FireSpell"));
		// Spell 7 needs 0.9, so from full mana the second click is refused and about 0.1 is left.
		// The range allows for refill.
		Play.Do("press start", "press play", "key 7", "click 400 300", "click 400 300");
		Assert.Single(Host.Objects(), go => go.name == "BlastSpell");
		Assert.InRange(Play.Spells.mana, 0.09f, 0.2f);
	}

	[Fact]
	public void WheelStopsAtTheFirstAndLastSpell()
	{
		Play.Begin();
		SpellSelector selector = Play.Get<SpellSelector>("SpellContainer");
		// Scrolling down at the first spell, index 0, must not wrap.
		Play.Do("scroll down");
		Assert.Equal(0, selector.spellSelected);
		Play.Do("key 7", "scroll up");
		Assert.Equal(6, selector.spellSelected);
	}

	[Theory]
	[InlineData(0, "Goblin", "Skeleton")]
	[InlineData(8, "Spider", "Skeleton")]
	[InlineData(15, "IceGolem", "Cyclop")]
	public void EachKillTierSpawnsOnlyItsKinds(int kills, string kind, string otherKind)
	{
		Play.Begin();
		// The kill count is set directly. The 30 s wait must then spawn both kinds of the tier and
		// nothing else.
		Play.Get<ScoreManagerScript>("Score").enemiesKilled = kills;
		Play.Do("wait 30");
		Assert.Contains(Play.Enemies(), e => e.tag == kind);
		Assert.Contains(Play.Enemies(), e => e.tag == otherKind);
		Assert.All(Play.Enemies(), e => Assert.Contains(e.tag, new[] { kind, otherKind }));
	}

	[Fact]
	public void AboveTwentyKillsOneTrollComesAndTheCountStartsAgain()
	{
		Play.Begin();
		ScoreManagerScript score = Play.Get<ScoreManagerScript>("Score");
		// Above twenty kills a troll is expected, after which the count is expected back at 0. No
		// second troll appears in the next 20 s.
		score.enemiesKilled = 21;
		Play.WaitFor("Troll");
		Assert.Equal(0, score.enemiesKilled);
		Play.Do("wait 20");
		Assert.Single(Play.Enemies(), e => e.tag == "Troll");
	}

	[Theory]
	[InlineData(0, "Goblin", false, 2)]
	[InlineData(0, "Skeleton", false)]
	[InlineData(8, "Spider", false)]
	[InlineData(15, "IceGolem", true)]
	[InlineData(15, "Cyclop", true)]
	[InlineData(21, "Troll", true)]
	public void HeavyEnemiesDestroyTheSpellAndTheOthersLetItThrough(int kills, string kind, bool destroys, int seed = 1)
	{
		Play.Begin("web", seed);
		Play.Get<ScoreManagerScript>("Score").enemiesKilled = kills;
		EnemyController enemy = Play.WaitFor(kind);
		Image bar = enemy.hpChildBar.GetComponent<Image>();
		Play.Cast(1, enemy.transform.position);
		// Up to 150 frames of 0.02 s, so 3 s for the hit to land. The spell must outlive light
		// enemies and be gone after heavy ones.
		for (int i = 0; i < 150 && bar.fillAmount == 1; i++)
		{
			Play.Do("wait 0.02");
		}
		Assert.Equal(0.9f, bar.fillAmount, 3);
		Assert.Equal(destroys, Host.Find("FireSpell") == null);
	}

	[Fact]
	public void BurningTicksOnceASecondAndAloneNeverTakesAnEnemyBelowSevenHundredths()
	{
		Play.Begin();
		EnemyController goblin = Play.WaitFor("Goblin");
		Image bar = goblin.hpChildBar.GetComponent<Image>();
		// Marked burning before the hits, so the two fire casts start the burn.
		goblin.burnt = true;
		Play.Cast(1, goblin.transform.position);
		Play.Cast(1, goblin.transform.position);
		Play.Do("wait 3");
		float burning = bar.fillAmount;
		Play.Do("wait 4");
		// Four seconds take 0.2, which is four ticks of 0.05.
		Assert.Equal(burning - 0.2f, bar.fillAmount, 3);
		Play.Do("wait 10");
		// After ten more seconds the bar stops at 0.05, so burning alone never kills.
		Assert.Equal(0.05f, bar.fillAmount, 3);
		// Child 3 of the bar's parent is the burning icon, shown at full alpha.
		Assert.Equal(1, goblin.hpChildBar.parent.GetChild(3).GetComponent<Image>().color.a);
		Assert.Equal(100, goblin.transform.GetChild(1).GetComponent<ParticleSystem>().emissionRate);
		Assert.Contains(goblin.gameObject, Host.Objects());
	}

	[Theory]
	[InlineData("Goblin", false)]
	[InlineData("Goblin", true)]
	[InlineData("Skeleton", false)]
	public void ParalysisHoldsTheEnemyUntilParalyzedTimeHasPassed(string kind, bool burning)
	{
		Play.Begin();
		EnemyController enemy = Play.WaitFor(kind);
		Play.Do("wait 3");
		enemy.paralyzed = true;
		enemy.burnt = burning;
		// Spell 3 is cast on an enemy already flagged paralyzed. Counting from the click, it must
		// still be held after 10 s and be moving again by 13 s.
		Play.Cast(3, enemy.transform.position);
		Play.Do("wait 2");
		Image icon = enemy.hpChildBar.parent.GetChild(4).GetComponent<Image>();
		// Child 4 is the paralysis icon. Skeletons are expected not to show it.
		Assert.Equal(kind == "Skeleton" ? 0 : 1, icon.color.a);
		Play.Do("wait 2");
		Vector3 held = enemy.transform.position;
		Play.Do("wait 6");
		Assert.True(enemy.paralyzed);
		Assert.Equal("idle", enemy.GetComponent<Animation>().playing);
		Assert.Equal(held, enemy.transform.position);
		Play.Do("wait 3");
		Assert.False(enemy.paralyzed);
		Assert.Equal(0, icon.color.a);
		Assert.NotEqual(held, enemy.transform.position);
	}

	[Fact]
	public void ArcaneKillLeavesTheRagdollWithoutGravity()
	{
		Play.Begin();
		EnemyController skeleton = Play.WaitFor("Skeleton");
		// The bar is set just above zero so that one arcane hit, spell 6, kills.
		skeleton.hpChildBar.GetComponent<Image>().fillAmount = 0.05f;
		Play.Cast(6, skeleton.transform.position);
		Play.Do("wait 2");
		Assert.NotNull(Host.Find("RagdollNoGravity"));
		Assert.Null(Host.Find("Ragdoll"));
	}

	[Fact]
	public void HpBarTurnsOrangeBelowHalfAndRedAtOneFifth()
	{
		Play.Begin();
		GetHitController hitArea = Play.Get<GetHitController>("HitArea");
		Image hp = Play.Get<Image>("HpFill");
		hitArea.playerLife = 0.5f;
		Play.Do("wait 0.02");
		// At exactly 0.5 the bar stays white; orange starts only below half.
		Assert.Equal(Color.white, hp.color);
		hitArea.playerLife = 0.45f;
		Play.Do("wait 0.02");
		Assert.Equal(new Color(1, 0.643f, 0), hp.color);
		hitArea.playerLife = 0.19f;
		Play.Do("wait 0.02");
		Assert.Equal(Color.red, hp.color);
	}

	[Fact]
	public void TheSameSpellTwiceLightsOneSlot()
	{
		Play.Begin();
		Transform portal = Host.Objects().First(go => go.GetComponent<PortalsController>() != null).transform;
		Play.Cast(1, portal.position);
		Play.Cast(1, portal.position);
		Play.Do("wait 2");
		// Two fire casts light only the first of the seven slot images under child 1.
		Assert.Equal(new[] { 1f, 0, 0, 0, 0, 0, 0 }, portal.GetChild(1).GetComponentsInChildren<Image>().Select(i => i.color.a));
	}
}
