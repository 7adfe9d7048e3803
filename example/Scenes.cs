// The host's part: the two scenes built in code with the objects, components and inspector values
// that Unity's scene files would hold. Art is a named placeholder.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Spell;

/// <summary>
/// Builds the game's two scenes in code. Register keeps the build kind and gives the scene manager
/// a builder for each of the names Splash and Level, and Splash holds only a loader aimed at Level.
/// Level first makes templates through KeepAsPrefab: spells, hit effect, enemies and ragdolls. It
/// then builds the player, triggers, spawn points, spawner, sun, three portals and the HUD, wiring
/// inspector fields between them. Names and child order matter, since Host finds objects by name
/// and reads a portal's child 1 and the spell container's images by position.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Read by Level to pick the leaderboard component: LeaderboardScript for android,
	/// LeaderboardKongregate otherwise.
	/// </summary>
	static bool android;

	public static void Register(bool androidBuild)
	{
		android = androidBuild;
		SceneManager.AddScene("Splash", Splash);
		SceneManager.AddScene("Level", Level);
	}

	static void Splash()
	{
		Make("LoadLevel").AddComponent<LoadLevelScript>().level = "Level";
	}

	static void Level()
	{
		// Index order here matches the SpellController fields filled below and the icon order
		// built under the spell container.
		string[] spellTags = { "FireSpell", "FlareSpell", "ThunderSpell", "StormSpell", "EarthSpell", "ArcaneSpell", "BlastSpell" };
		GameObject[] spells = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			spells[i] = SceneManager.KeepAsPrefab(Make(spellTags[i], spellTags[i]));
			spells[i].AddComponent<Rigidbody>();
			Sphere(spells[i], 0.5f);
			spells[i].AddComponent<ObjectLife>().lifeTime = 3;
		}
		GameObject hitEffect = SceneManager.KeepAsPrefab(Make("HitEffect"));
		hitEffect.AddComponent<ObjectLife>().lifeTime = 1;

		GameObject player = Make("Player", "PlayerController");
		SpellController spellController = player.AddComponent<SpellController>();
		// The camera sits on Player, which is where Host.OnScreen looks for it.
		spellController.mainCamera = player.AddComponent<Camera>();
		spellController.spellFireSphere = spells[0];
		spellController.spellFlareSphere = spells[1];
		spellController.spellThunderSphere = spells[2];
		spellController.spellStormSphere = spells[3];
		spellController.spellEarthSphere = spells[4];
		spellController.spellArcaneSphere = spells[5];
		spellController.spellBlastSphere = spells[6];
		player.AddComponent<SoundController>();
		player.AddComponent<Animator>();
		// The music source is Player's only AudioSource, so its volume is the one Host prints.
		Sound(player, "Music").volume = 0.3f;

		GameObject hitArea = Make("HitArea", "HitArea");
		Sphere(hitArea, 2.5f);
		Sound(hitArea, "Hit");
		hitArea.AddComponent<GetHitController>();
		Sphere(Make("DangerZone", "DangerZone"), 5);
		Make("FollowPoint", "FollowPoint");
		Sphere(Make("HUDTrigger", "ActivateHUDTrigger", 0, -3, 0), 1);
		// The three spawn points share z 30 and sit at x -6, 0 and 6.
		Make("SpawnPoint", "EnemySpawnPoint", -6, 0, 30);
		Make("SpawnPoint2", "EnemySpawnPoint2", 0, 0, 30);
		Make("SpawnPoint3", "EnemySpawnPoint3", 6, 0, 30);

		EnemySpawnScript spawner = Make("EnemySpawner").AddComponent<EnemySpawnScript>();
		spawner.rate = 100;
		// After the tag come the HP bar's child index, the speed and the damage. Speed and damage
		// go to EnemyController, while the index only shapes the child list.
		spawner.goblin = Enemy("Goblin", 5, 0.05f, 0.1f, hitEffect);
		spawner.skeletonSword = Enemy("Skeleton", 2, 0.05f, 0.1f, hitEffect);
		spawner.spider = Enemy("Spider", 2, 0.08f, 0.1f, hitEffect);
		spawner.cyclop = Enemy("Cyclop", 3, 0.04f, 0.2f, hitEffect);
		spawner.golem = Enemy("IceGolem", 2, 0.03f, 0.25f, hitEffect);
		spawner.earthbandTroll = Enemy("Troll", 2, 0.03f, 0.5f, hitEffect);

		GameObject sun = Make("Sun");
		SunScript sunScript = sun.AddComponent<SunScript>();
		sunScript.omega = 0.0000727f;
		sunScript.skyboxTwilight = new Material { name = "Twilight" };
		sunScript.skyboxDawn = new Material { name = "Dawn" };
		sunScript.skyboxDay = new Material { name = "Day" };
		sunScript.skyboxNight = new Material { name = "Night" };
		// A child of Sun named SunLight, the object Host reads for the sun's on or off state.
		Make("SunLight", parent: sun.transform).AddComponent<Light>();

		foreach (Vector3 at in new[] { new Vector3(-12, 5, 25), new Vector3(0, 8, 35), new Vector3(12, 5, 25) })
		{
			// All three portals share the name Portal and get the children Golem then Slots, so
			// Slots is child 1.
			GameObject portal = Make("Portal", "Untagged", at.x, at.y, at.z);
			Sphere(portal, 2);
			portal.AddComponent<PortalsController>();
			Make("Golem", parent: portal.transform);
			Transform slots = Make("Slots", parent: portal.transform).transform;
			for (int i = 0; i < 7; i++)
			{
				Make("Slot", parent: slots).AddComponent<Image>();
			}
		}

		Transform hud = Make("HUD", "HUD").transform;
		// The HUD canvas starts disabled, which the screen reports as hidden.
		hud.gameObject.AddComponent<Canvas>().enabled = false;
		foreach (string bar in new[] { "HpFill", "MpFill" })
		{
			GameObject fill = Make(bar, bar, parent: hud);
			fill.AddComponent<Image>();
			fill.AddComponent<GUIBarController>();
		}
		GameObject score = Make("Score", "Score", parent: hud);
		score.AddComponent<Text>();
		score.AddComponent<ScoreManagerScript>();
		GameObject container = Make("SpellContainer", "SpellContainer", parent: hud);
		// This Image precedes the seven icon images in GetComponentsInChildren, which is why Host
		// counts spells from index 1.
		container.AddComponent<Image>();
		container.AddComponent<SpellSelector>();
		foreach (string icon in new[] { "Fire", "Flare", "Thunder", "Storm", "Earth", "Arcane", "Blast" })
		{
			Make(icon, parent: container.transform).AddComponent<Image>();
		}
		GameObject blood = Make("BloodImage", "BloodImage", parent: hud);
		blood.AddComponent<Image>();
		blood.AddComponent<Animator>();
		GameObject restart = Make("RestartButton", "RestartButton", parent: hud);
		// Both the button Image and its text start disabled, so the restart press is refused until
		// the Image is enabled.
		restart.AddComponent<Image>().enabled = false;
		restart.AddComponent<Restart>();
		Text restartText = Make("Text", parent: restart.transform).AddComponent<Text>();
		restartText.text = "Restart";
		restartText.enabled = false;
		Text gameOver = Make("GameOverText", "GameOverText", parent: hud).AddComponent<Text>();
		gameOver.text = "Game Over";
		// Alpha 0 keeps Game Over off the screen until the alpha rises.
		gameOver.color = new Color(1, 1, 1, 0);
		GameObject board = Make("Leaderboard", parent: hud);
		board.AddComponent<Text>();
		if (android)
		{
			// Only one leaderboard component is added per build, and Host's submit press depends
			// on that.
			board.AddComponent<LeaderboardScript>().LEADERBOARD_ID = "highscores";
		}
		else
		{
			board.AddComponent<LeaderboardKongregate>();
		}
		// Submit and Highscores start inactive, and the screen lists them once they are set
		// active.
		Make("Submit", parent: board.transform).SetActive(false);
		Make("Highscores", parent: board.transform).SetActive(false);
		Make("PauseButton", parent: hud).AddComponent<PauseScript>();
		GameObject intro = Make("IntroText", parent: hud);
		intro.AddComponent<Text>();
		TyperScript typer = intro.AddComponent<TyperScript>();
		typer.msg = "The portals have opened and the enemies pour through them. Light all seven slots of each portal with your spells to close it, and hold out until the third one falls.";
		typer.startDelay = 2;
		typer.typeDelay = 0.1f;
		// PlayButton is a child of IntroText and starts inactive. Having no Image, it can be
		// pressed as soon as it and IntroText are active.
		Make("PlayButton", parent: intro.transform).SetActive(false);
		typer.title = Make("Title", parent: hud);
		typer.title.AddComponent<Text>().text = "Close the portals";
		typer.button = Make("StartButton", parent: hud);
		typer.button.AddComponent<Image>();
		typer.backgroundImage = Make("Background", parent: hud);
		typer.backgroundImage.AddComponent<Image>();
	}

	/// <summary>
	/// An enemy prefab: the bar holder stands at child barAt, with the bar, two plain images, the
	/// burn icon and the paralysis icon.
	/// </summary>
	static GameObject Enemy(string tag, int barAt, float speed, float damage, GameObject hitEffect)
	{
		GameObject enemy = SceneManager.KeepAsPrefab(Make(tag, tag));
		enemy.AddComponent<Rigidbody>();
		Sphere(enemy, 1);
		enemy.AddComponent<Animation>();
		EnemyController controller = enemy.AddComponent<EnemyController>();
		// Only Skeleton's ragdolls are tagged SkeletonRagdoll; the others stay Untagged.
		string ragdollTag = tag == "Skeleton" ? "SkeletonRagdoll" : "Untagged";
		controller.enemyRagdoll = Ragdoll("Ragdoll", ragdollTag);
		controller.enemyRagdollNoGravity = Ragdoll("RagdollNoGravity", ragdollTag);
		controller.hitEffect = hitEffect;
		controller.enemySpeed = speed;
		controller.enemyDamage = damage;
		Sphere(Make("HitZone", "HitZone", parent: enemy.transform), 4);
		GameObject flames = Make("Flames", parent: enemy.transform);
		flames.AddComponent<ParticleSystem>();
		flames.AddComponent<ParticleController>();
		// Pads with Body children so HpBar lands at child index barAt. After HitZone (0) and
		// Flames (1), Goblin's barAt 5 adds Body at 2, 3 and 4, while barAt 2 adds none.
		for (int i = 2; i < barAt; i++)
		{
			Make("Body", parent: enemy.transform);
		}
		Transform holder = Make("HpBar", parent: enemy.transform).transform;
		foreach (string part in new[] { "Bar", "Frame", "Back", "BurnIcon", "ParalysisIcon" })
		{
			// Bar, Frame and Back start opaque white, and the two icons start at alpha 0.
			Make(part, parent: holder).AddComponent<Image>().color = new Color(1, 1, 1, part.EndsWith("Icon") ? 0 : 1);
		}
		// Only Goblin gets voices. Skeleton, Spider and Cyclop get SkeletonScript, and IceGolem
		// and Troll get neither.
		if (tag == "Goblin")
		{
			Sound(enemy, "GoblinVoice1");
			Sound(enemy, "GoblinVoice2");
			MobVoiceController voice = enemy.AddComponent<MobVoiceController>();
			voice.voice1 = new AudioClip { name = "GoblinVoice1" };
			voice.voice2 = new AudioClip { name = "GoblinVoice2" };
		}
		else if (tag == "Skeleton" || tag == "Spider" || tag == "Cyclop")
		{
			enemy.AddComponent<SkeletonScript>();
		}
		return enemy;
	}

	static GameObject Ragdoll(string name, string tag)
	{
		GameObject ragdoll = SceneManager.KeepAsPrefab(Make(name, tag));
		ragdoll.AddComponent<Rigidbody>();
		ragdoll.AddComponent<TestExplosionRagdoll>();
		ragdoll.AddComponent<ObjectLife>().lifeTime = 3;
		return ragdoll;
	}

	/// <summary>
	/// A child keeps its parent's position.
	/// </summary>
	static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0, Transform parent = null)
	{
		GameObject go = new GameObject(name) { tag = tag };
		// Set before any parent, so x, y and z become the local offset once the parent is
		// assigned. Every call that passes a parent leaves them at zero.
		go.transform.position = new Vector3(x, y, z);
		if (parent != null)
		{
			go.transform.parent = parent;
		}
		return go;
	}

	static void Sphere(GameObject go, float radius)
	{
		go.AddComponent<SphereCollider>().radius = radius;
	}

	static AudioSource Sound(GameObject go, string clip)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		return source;
	}
}
