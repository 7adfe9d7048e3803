using UnityEngine;

public class SkeletonScript : MonoBehaviour {

	[HideInInspector]
	public bool hitAnim;            //make sure that running skeleton animation is not played even when skeleton has been hit with spell

	public string runAnim = "run";  //run and attack animation in the inspector
	public string attackAnim = "attack";

	void Start () {

	}

	/// <summary>
	/// Re-plays the chosen clip on every physics step; legacy Play on a clip already playing keeps
	/// it going.
	/// </summary>
	void FixedUpdate () {
		if (!GetComponent<EnemyController>().dangerZoneReached) {  //enemy is running
			if (!hitAnim && !GetComponent<EnemyController>().paralyzed) { //enemy is not running if he has been hit or paralyzed
				GetComponent<Animation>().Play(runAnim);
			}
		} else if (GetComponent<EnemyController>().paralyzed) {       //enemy is not attacking if he is paralyzed
			GetComponent<Animation>().Play(GetComponent<EnemyController>().idleAnimName);
		} else {                                                      //enemy has reached danger zone so it attacks player
			GetComponent<Animation>().Play(attackAnim);
		}
	}

	/// <summary>
	/// EnemyController calls this by name through Invoke, one second after a hit.
	/// </summary>
	void enableRunAnimation() {     //after the skeleton stops when its hit enable to play run animation again
		GetComponent<EnemyController>().stopMove = false;
		hitAnim = false;
	}
}
