/*
 * Drives one enemy: it walks toward the object tagged FollowPoint on each physics step, reacts to
 * spell triggers by lowering a UI health bar, and dies into a ragdoll once that bar is empty. The
 * enemy's tag selects where the bar sits in the child hierarchy and which per-type hit method
 * runs, so the tag must be one of the six checked here. Hits can set burnt or paralyzed, and
 * StatsBehavior then starts the burn coroutine and shows the status markers. The paralysis
 * coroutine started in Start counts ticks and releases the enemy when they run out. Movement
 * pauses through the shared stopMove flag, which hit methods set and PlayAnimation or the
 * paralysis routine clear.
 */
using UnityEngine;
using System.Collections;

public class EnemyController : MonoBehaviour {

	/// <summary>
	/// Spawned at the enemy's position by MobDyingBehavior, rotated -90 degrees about Y, just
	/// before the enemy is destroyed.
	/// </summary>
	public GameObject enemyRagdoll;
	/// <summary>
	/// Used instead of enemyRagdoll only when the killing hit came from an ArcaneSpell.
	/// </summary>
	public GameObject enemyRagdollNoGravity;
	/// <summary>
	/// Spawned once at the enemy's position for every spell hit, whatever the spell type.
	/// </summary>
	public GameObject hitEffect;
	public GameObject hpSphere;
	/// <summary>
	/// Distance passed to MoveTowards on each FixedUpdate, so the speed is per physics step rather
	/// than per second.
	/// </summary>
	public float enemySpeed;
	private Vector3 playerDirection;
	/// <summary>
	/// Set by the DangerZone trigger. Once true, FixedUpdate stops moving the enemy, and the
	/// animation chosen after a hit or after paralysis is attack instead of run.
	/// </summary>
	[HideInInspector]
	public bool dangerZoneReached;
	/// <summary>
	/// UI Image whose fillAmount is the enemy's health. Spell and burn damage subtract from it
	/// directly, and it is reassigned in Start for the six known tags.
	/// </summary>
	public Transform hpChildBar;
	private AudioSource[] audioSources;
	public int hitZonePosition = 1;
	public float enemyDamage = 1f;
	/// <summary>
	/// Multiplies every spell's damage before it is taken off the fill. For example, a spell damage
	/// of 0.2 with 0.5 here removes 0.1.
	/// </summary>
	public float damageReduction = 1f;
	/// <summary>
	/// stopMove pauses FixedUpdate movement; burnt and paralyzed are status flags set randomly by
	/// elemental spells.
	/// </summary>
	[HideInInspector]
	public bool stopMove, burnt, paralyzed, levitate;
	/// <summary>
	/// Fill removed per second by burntRoutine.
	/// </summary>
	public float burntDamage = 0.05f;
	/// <summary>
	/// Counted in paralysis ticks, not seconds; each tick lasts paralyzedTimeRoutine seconds.
	/// </summary>
	public float paralyzedTime = 10f;
	public float paralyzedTimeRoutine = 1f;
	/// <summary>
	/// Tick counter read by paralyzedRoutine. It keeps rising while the enemy is not paralyzed, so
	/// StatsBehavior resets it to 0 to start each countdown.
	/// </summary>
	private float tempParTime;
	/// <summary>
	/// Guards burntRoutine so that only one copy ever runs.
	/// </summary>
	private bool burning;
	public int hpSphereDropRate = 5;
	//animation nemes
	public string attackAnimName = "attack";
	public string runAnimName = "run";
	public string idleAnimName = "idle";

	void Start () {
		// Started first and never stopped. It loops for the enemy's whole life, checking the
		// paralyzed flag on each tick.
		StartCoroutine(paralyzedRoutine());
        if(gameObject.tag == "Goblin")
        {
            audioSources = GetComponents<AudioSource>();
        }
		dangerZoneReached = false;
		//define which child of enemy is the hp bar
		if(gameObject.tag == "Goblin")
		{
			// Each tag has its bar at a fixed child index, so changing a prefab's child order
			// breaks the lookup. A tag not listed here keeps the inspector value.
			hpChildBar = transform.GetChild(5).GetChild(0);
		}
		else if(gameObject.tag == "Troll")
		{
			hpChildBar = transform.GetChild(2).GetChild(0);
		}
		else if(gameObject.tag == "Skeleton")
		{
			hpChildBar = transform.GetChild(2).GetChild(0);
		}
		else if(gameObject.tag == "Spider")
		{
			hpChildBar = transform.GetChild(2).GetChild(0);
		}
		else if(gameObject.tag == "Cyclop")
		{
			hpChildBar = transform.GetChild(3).GetChild(0);
		}
		else if(gameObject.tag == "IceGolem")
		{
			hpChildBar = transform.GetChild(2).GetChild(0);
		}
	}

	/// <summary>
	/// Movement is skipped while stopMove is set or after the danger zone is reached, and the
	/// FollowPoint object is looked up twice on every step.
	/// </summary>
	void FixedUpdate ()
	{
		if(!dangerZoneReached && !stopMove)
		{
			//move enemie toward player position
			transform.position = Vector3.MoveTowards(transform.position, GameObject.FindWithTag("FollowPoint").transform.position, enemySpeed);
			//find player position and look at it
			transform.LookAt(GameObject.FindWithTag("FollowPoint").transform.position);	
		}
	}

	/// <summary>
	/// Each spell tag gives its own damage field on SpellController, scaled by damageReduction, and
	/// routes it to the hit method for this enemy's tag. What follows the hit differs by spell:
	/// some roll for a status, EarthSpell heals, and ArcaneSpell picks the gravity-free ragdoll.
	/// </summary>
	void OnTriggerEnter (Collider collision) {
		if(collision.transform.tag == "FireSpell"){
			// Random.Range with int bounds excludes the upper bound, so this yields 1 to 5 and
			// burns on one hit in five.
			if(Random.Range(1, 6) == 5)
			{
				burnt = true;
			}
			Instantiate(hitEffect, transform.position, Quaternion.identity);
			if(gameObject.tag == "Goblin")
			{
				GoblinBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().fireSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Troll")
			{
				TrollBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().fireSpellDamage * damageReduction, collision);
			}
			else if(gameObject.tag == "Skeleton")
			{
				SkeletonBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().fireSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Spider")
			{
				SpiderBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().fireSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Cyclop")
			{
				CyclopBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().fireSpellDamage * damageReduction, collision);
			}
			else if(gameObject.tag == "IceGolem")
			{
				IceGolemBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().fireSpellDamage * damageReduction, collision);
			}
			// Runs after the hit method and before the death check. Only the four spells that can
			// set a status call it; Earth, Arcane and Blast hits skip it.
			StatsBehavior();
			MobDyingBehavior();
		}
		else if(collision.transform.tag == "FlareSpell"){
			// Yields 1 or 2, so flare burns on half of its hits.
			if(Random.Range(1, 3) == 2)
			{
				burnt = true;
			}
			Instantiate(hitEffect, transform.position, Quaternion.identity);
			if(gameObject.tag == "Goblin")
			{
				GoblinBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().flareSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Troll")
			{
				TrollBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().flareSpellDamage * damageReduction, collision);
			}
			else if(gameObject.tag == "Skeleton")
			{
				SkeletonBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().flareSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Spider")
			{
				SpiderBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().flareSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Cyclop")
			{
				CyclopBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().flareSpellDamage * damageReduction, collision);
			}
			else if(gameObject.tag == "IceGolem")
			{
				IceGolemBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().flareSpellDamage * damageReduction, collision);
			}
			StatsBehavior();
			MobDyingBehavior();
		}
		else if(collision.transform.tag == "ThunderSpell"){
			// One hit in five paralyzes, the same odds as fire's burn.
			if(Random.Range(1, 6) == 5)
			{
				paralyzed = true;
			}
			Instantiate(hitEffect, transform.position, Quaternion.identity);
			if(gameObject.tag == "Goblin")
			{
				GoblinBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().thunderSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Troll")
			{
				TrollBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().thunderSpellDamage * damageReduction, collision);
			}
			else if(gameObject.tag == "Skeleton")
			{
				SkeletonBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().thunderSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Spider")
			{
				SpiderBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().thunderSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Cyclop")
			{
				CyclopBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().thunderSpellDamage * damageReduction, collision);
			}
			else if(gameObject.tag == "IceGolem")
			{
				IceGolemBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().thunderSpellDamage * damageReduction, collision);
			}
			StatsBehavior();
			MobDyingBehavior();
		}
		else if(collision.transform.tag == "StormSpell"){
			// Half of all storm hits paralyze.
			if(Random.Range(1, 3) == 2)
			{
				paralyzed = true;
			}
			Instantiate(hitEffect, transform.position, Quaternion.identity);
			if(gameObject.tag == "Goblin")
			{
				GoblinBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().stormSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Troll")
			{
				TrollBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().stormSpellDamage * damageReduction, collision);
			}
			else if(gameObject.tag == "Skeleton")
			{
				SkeletonBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().stormSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Spider")
			{
				SpiderBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().stormSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Cyclop")
			{
				CyclopBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().stormSpellDamage * damageReduction, collision);
			}
			else if(gameObject.tag == "IceGolem")
			{
				IceGolemBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().stormSpellDamage * damageReduction, collision);
			}
			StatsBehavior();
			MobDyingBehavior();
		}
		else if(collision.transform.tag == "EarthSpell"){
			Instantiate(hitEffect, transform.position, Quaternion.identity);
			// Every earth hit adds 0.008 to the player's life, even when that hit kills the enemy.
			GameObject.FindWithTag("HitArea").GetComponent<GetHitController>().playerLife += 0.008f;
			if(gameObject.tag == "Goblin")
			{
				GoblinBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().earthSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Troll")
			{
				TrollBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().earthSpellDamage * damageReduction, collision);
			}
			else if(gameObject.tag == "Skeleton")
			{
				SkeletonBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().earthSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Spider")
			{
				SpiderBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().earthSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Cyclop")
			{
				CyclopBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().earthSpellDamage * damageReduction, collision);
			}
			else if(gameObject.tag == "IceGolem")
			{
				IceGolemBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().earthSpellDamage * damageReduction, collision);
			}
			MobDyingBehavior();
		}
		else if(collision.transform.tag == "ArcaneSpell"){
			Instantiate(hitEffect, transform.position, Quaternion.identity);
			if(gameObject.tag == "Goblin")
			{
				GoblinBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().arcaneSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Troll")
			{
				TrollBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().arcaneSpellDamage * damageReduction, collision);
			}
			else if(gameObject.tag == "Skeleton")
			{
				SkeletonBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().arcaneSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Spider")
			{
				SpiderBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().arcaneSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Cyclop")
			{
				CyclopBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().arcaneSpellDamage * damageReduction, collision);
			}
			else if(gameObject.tag == "IceGolem")
			{
				IceGolemBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().arcaneSpellDamage * damageReduction, collision);
			}
			// Same death check as MobDyingBehavior, but it spawns enemyRagdollNoGravity.
			MobDyingBehaviorNoGravity();
		}
		else if(collision.transform.tag == "BlastSpell"){
			Instantiate(hitEffect, transform.position, Quaternion.identity);
			if(gameObject.tag == "Goblin")
			{
				GoblinBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().blastSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Troll")
			{
				TrollBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().blastSpellDamage * damageReduction, collision);
			}
			else if(gameObject.tag == "Skeleton")
			{
				SkeletonBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().blastSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Spider")
			{
				SpiderBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().blastSpellDamage * damageReduction);
			}
			else if(gameObject.tag == "Cyclop")
			{
				CyclopBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().blastSpellDamage * damageReduction, collision);
			}
			else if(gameObject.tag == "IceGolem")
			{
				IceGolemBehavior(GameObject.FindWithTag("PlayerController").GetComponent<Spell.SpellController>().blastSpellDamage * damageReduction, collision);
			}
			MobDyingBehavior();
		}
		else if(collision.transform.tag == "DangerZone"){
			// Makes the rigidbody kinematic so physics no longer moves the enemy once it stands at
			// the zone. A paralyzed enemy idles here rather than attacking.
			dangerZoneReached = true;
			GetComponent<Rigidbody>().isKinematic = true;
			if(!paralyzed)
			{
				GetComponent<Animation>().Play(attackAnimName);
			}
			else
			{
				GetComponent<Animation>().Play(idleAnimName);
			}
		}
	}

	/// <summary>
	/// Called by name through Invoke, one second after a hit on a goblin, troll or golem. It lets
	/// movement resume unless the enemy is paralyzed and restores run or attack. A paralyzed enemy
	/// gets no new animation here and stays on the idle set by paralyzedRoutine.
	/// </summary>
	void PlayAnimation()
	{
		if(!paralyzed)
		{
			stopMove = false;
		}
		else
		{
			stopMove = true;
		}
		if(!dangerZoneReached && !paralyzed)
		{
			GetComponent<Animation>().Play(runAnimName);
		}
		else if(!paralyzed)
		{
			GetComponent<Animation>().Play(attackAnimName);
		}
	}

	//different enemies different behaviors

	void GoblinBehavior(float spellDamage)
	{
		// Goblin hits halt movement until PlayAnimation runs; the spell object is not destroyed.
		stopMove = true;
		hpChildBar.GetComponent<UnityEngine.UI.Image>().fillAmount-=spellDamage;
		if(!paralyzed)
		{
			GetComponent<Animation>().Play("block_hit");
		}
		Invoke("PlayAnimation", 1.0f);
       
	}

	/// <summary>
	/// Trolls keep moving while hit, since stopMove is not set, and the spell object is destroyed
	/// on contact.
	/// </summary>
	void TrollBehavior(float spellDamage, Collider collider)
	{
		hpChildBar.GetComponent<UnityEngine.UI.Image>().fillAmount-=spellDamage;
		if(!paralyzed)
		{
			GetComponent<Animation>().Play("Hit");
		}
		Invoke("PlayAnimation", 1.0f);
		// The collider is destroyed here, yet the caller still passes through StatsBehavior and
		// the death check afterward.
		Destroy(collider.gameObject);
		
	}

	void IceGolemBehavior(float spellDamage, Collider collider)
	{
		hpChildBar.GetComponent<UnityEngine.UI.Image>().fillAmount-=spellDamage;

		if(!paralyzed)
		{
			GetComponent<Animation>().Play("hit");
		}
		Invoke("PlayAnimation", 1.0f);
		Destroy(collider.gameObject);
		
	}
	
	/// <summary>
	/// Shared death check, called after every spell hit. It counts the kill on the object tagged
	/// Score and swaps the enemy for its ragdoll.
	/// </summary>
	void MobDyingBehavior()
	{
		if(hpChildBar.GetComponent<UnityEngine.UI.Image>().fillAmount <= 0)
		{

			GameObject.FindWithTag("Score").GetComponent<ScoreManagerScript>().enemiesKilled++;
			Instantiate(enemyRagdoll, transform.position, Quaternion.Euler(0,-90,0));
			Destroy(gameObject);
		}
	}

	void MobDyingBehaviorNoGravity()
	{
		if(hpChildBar.GetComponent<UnityEngine.UI.Image>().fillAmount <= 0)
		{
			GameObject.FindWithTag("Score").GetComponent<ScoreManagerScript>().enemiesKilled++;
			Instantiate(enemyRagdollNoGravity, transform.position, Quaternion.Euler(0,-90,0));
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Recovery for skeletons, spiders and cyclops is handed to SkeletonScript's enableRunAnimation
	/// after one second, instead of PlayAnimation.
	/// </summary>
	void SkeletonBehavior(float spellDamage)
	{
		stopMove = true;
		hpChildBar.GetComponent<UnityEngine.UI.Image>().fillAmount-=spellDamage;
		GetComponent<SkeletonScript>().hitAnim = true;
		if(!paralyzed)
		{
			GetComponent<Animation>().Play("gethit");
		}
		GetComponent<SkeletonScript>().Invoke("enableRunAnimation", 1.0f);
	}

	void SpiderBehavior(float spellDamage)
	{
		stopMove = true;
		hpChildBar.GetComponent<UnityEngine.UI.Image>().fillAmount-=spellDamage;
		GetComponent<SkeletonScript>().hitAnim = true;
		if(!paralyzed)
		{
			// Spiders play their idle clip as their hit reaction.
			GetComponent<Animation>().Play("Idle");
		}
		GetComponent<SkeletonScript>().Invoke("enableRunAnimation", 1.0f);
	}

	void CyclopBehavior(float spellDamage, Collider collider)
	{
		stopMove = true;
		hpChildBar.GetComponent<UnityEngine.UI.Image>().fillAmount-=spellDamage;
		GetComponent<SkeletonScript>().hitAnim = true;
		if(!paralyzed)
		{
			GetComponent<Animation>().Play("hit");
		}
		GetComponent<SkeletonScript>().Invoke("enableRunAnimation", 1.0f);
		Destroy(collider.gameObject);
	}

	/// <summary>
	/// Removes the enemy without counting a kill or spawning a ragdoll, unlike the two death
	/// methods.
	/// </summary>
	void DelayDestroy()
	{
		Destroy(gameObject);
	}
	//stats behavior
	void StatsBehavior()
	{
		// Each new hit while paralyzed restarts the countdown, so repeated thunder or storm hits
		// can keep an enemy frozen indefinitely.
		if(paralyzed)
		{
			tempParTime = 0;
		}
		// Skeletons never start burning and never show the status markers, though their paralysis
		// still works through paralyzedRoutine.
		if(gameObject.tag != "Skeleton")
		{
			//burntBehavior
			if(burnt)
			{
				// Only the first burning hit starts the routine, so the ticks do not add up. The
				// burn then lasts for the enemy's life.
				if(!burning)
				{
					burning = true;
					StartCoroutine(this.burntRoutine());
				}
				// The sibling at index 3 of the bar is shown opaque white while burnt; the one at
				// index 4 does the same for paralysis.
				hpChildBar.parent.GetChild(3).GetComponent<UnityEngine.UI.Image>().color = Color.white;
			}
			if(paralyzed)
			{
				hpChildBar.parent.GetChild(4).GetComponent<UnityEngine.UI.Image>().color = Color.white;
			}
			if(!burnt)
			{
				// Alpha 0 hides the marker without disabling it.
				hpChildBar.parent.GetChild(3).GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,0);
			}

			if(!paralyzed)
			{
				hpChildBar.parent.GetChild(4).GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,0);
			}
		}
	}

	//routines

	IEnumerator burntRoutine() {
		while(true)
		{
			// The burn stops once the fill is 0.07 or less, and this loop never calls a death
			// check, so a burn alone cannot kill. With the default 0.05, a fill of 0.08 drops to
			// 0.03 and then stays there.
			if(hpChildBar.GetComponent<UnityEngine.UI.Image>().fillAmount > 0.07f)
			{
				hpChildBar.GetComponent<UnityEngine.UI.Image>().fillAmount-=burntDamage;
			}
			yield return new WaitForSeconds(1);
		}
    }

	/// <summary>
	/// Each iteration checks, then increments tempParTime, then waits paralyzedTimeRoutine seconds.
	/// With the defaults of 10 and 1, a paralyzing hit sets the counter to 0, checks at 0 through
	/// 10 hold the enemy, and the check at 11 releases it, about 11 to 12 seconds after the hit.
	/// </summary>
	IEnumerator paralyzedRoutine()
	{
		while(true)
		{
			if(paralyzed)
			{
				if(tempParTime <= paralyzedTime)
				{
					stopMove = true;
					// Replayed on every tick, so a hit animation started during paralysis is cut
					// short within a tick.
					GetComponent<Animation>().Play(idleAnimName);
				}
				else if(tempParTime > paralyzedTime)
				{
					stopMove = false;
					paralyzed = false;
					// Hides the paralysis marker directly, because StatsBehavior only refreshes
					// the markers when the enemy is hit again.
					hpChildBar.parent.GetChild(4).GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,0);
					if(dangerZoneReached)
					{
						GetComponent<Animation>().Play(attackAnimName);
					}
					else
					{
						GetComponent<Animation>().Play(runAnimName);
					}
				}
			}
			tempParTime++;
			yield return new WaitForSeconds(paralyzedTimeRoutine);
		}
	}
}
