/*
 * Casts the spell chosen in SpellSelector as a physics projectile aimed at the mouse cursor. Each
 * frame Update refills mana toward 1 and, unless the game is paused or time is stopped, calls
 * EnableSpells. On a left click, that method reads spellSelected from the SpellSelector on the
 * object tagged SpellContainer. It then spawns the matching prefab at the camera, pushes it along
 * the ray through the cursor and takes that spell's cost from mana.
 */
using UnityEngine;
using UnityEngine.UI;
using Spell;

namespace Spell
{
	public class SpellController: MonoBehaviour
	{

		public GameObject spellFireSphere;
		public GameObject spellFlareSphere;
		public GameObject spellThunderSphere;
		public GameObject spellStormSphere;
		public GameObject spellEarthSphere;
	
		public GameObject spellArcaneSphere;
		public GameObject spellBlastSphere;
		public Camera mainCamera;
		public LayerMask myMask;
		private Vector3 touchWorldPosition;
		private Vector3 spellDirection;
		
		public float fireSpellDamage = 0.1f;	
		public float flareSpellDamage = 0.1f;	
		public float thunderSpellDamage = 0.1f;	
		public float stormSpellDamage = 0.1f;	
		public float earthSpellDamage = 0.1f;	
		public float arcaneSpellDamage = 0.1f;
		public float blastSpellDamage = 0.1f;

		public float force = 1000f;
		/// <summary>
		/// Shared pool in the range 0 to 1; the cost per cast is 0.1 for fire, 0.2 flare, 0.1
		/// thunder, 0.2 storm, 0.3 earth, 0.4 arcane and 0.9 blast.
		/// </summary>
		public float mana = 1f;
		public float manaRechargeSpeed = 2f;
		private bool enableSpell = true;
		private float  refVelocity = 1f;
		
		
		// Use this for initialization
		void Start ()
		{		
		
		}
		
		void Update()
		{	

			// Mana starts at 1 and only recharges while below it. refVelocity keeps the SmoothDamp
			// state between frames. manaRechargeSpeed is the smooth time, so a larger value refills
			// more slowly.
			if(mana < 1f)
			{
				mana = Mathf.SmoothDamp(mana,1f,ref refVelocity,manaRechargeSpeed);
			}

			// Clicks are read every frame, since a frame can pass without a physics step. Mana still
			// recharges while the game is paused; only casting is blocked, as it is while time is
			// stopped.
			if(!GameController.pauseGame && Time.timeScale > 0)
			{
				EnableSpells();
			}
		}
		
		private void EnableSpells ()
		{
			Vector3 mousePoint = Input.mousePosition;
			// Projecting the cursor 1000 units ahead gives a point on the ray through it;
			// subtracting the camera position below turns that point into the aim direction.
			mousePoint.z = 1000f; //The distance between the camera and object
			touchWorldPosition = mainCamera.ScreenToWorldPoint(new Vector3(mousePoint.x,mousePoint.y,mousePoint.z));
			
			Vector3 mouseDirection = touchWorldPosition - mainCamera.transform.position;

			if(Input.GetMouseButtonDown(0) && enableSpell)
			{

				// The index runs 0 to 6 in the same order as the prefab fields, and any other
				// value casts nothing. A cast is skipped, not partial, when mana is below its
				// cost: from full mana one blast leaves 0.1, enough for one more fire or thunder
				// cast but nothing dearer until mana recharges.
				switch (GameObject.FindWithTag("SpellContainer").GetComponent<SpellSelector>().spellSelected)
				{
					case 0:
						if(mana >= 0.1f)
						{
							GameObject newProjectile = (GameObject)Instantiate(spellFireSphere, mainCamera.transform.position, Quaternion.identity);
							// Normalizing makes the push the same size wherever the cursor is, so
							// force alone sets the launch strength.
							newProjectile.GetComponent<Rigidbody>().AddForce(mouseDirection.normalized * force);
							mana -= 0.1f;
						}
						break;
					case 1:
						if(mana >= 0.2f)
						{
							GameObject newProjectile = (GameObject)Instantiate(spellFlareSphere, mainCamera.transform.position, Quaternion.identity);
							newProjectile.GetComponent<Rigidbody>().AddForce(mouseDirection.normalized * force);
							mana -= 0.2f;
						}
						break;
					case 2:
						if(mana >= 0.1f)
						{
							GameObject newProjectile = (GameObject)Instantiate(spellThunderSphere, mainCamera.transform.position, Quaternion.identity);
							newProjectile.GetComponent<Rigidbody>().AddForce(mouseDirection.normalized * force);
							mana -= 0.1f;
						}
						break;
					case 3:
						if(mana >= 0.2f)
						{
							GameObject newProjectile = (GameObject)Instantiate(spellStormSphere, mainCamera.transform.position, Quaternion.identity);
							newProjectile.GetComponent<Rigidbody>().AddForce(mouseDirection.normalized * force);
							mana -= 0.2f;
						}
						break;
					case 4:
						if(mana >= 0.3f)
						{
							GameObject newProjectile = (GameObject)Instantiate(spellEarthSphere, mainCamera.transform.position, Quaternion.identity);
							newProjectile.GetComponent<Rigidbody>().AddForce(mouseDirection.normalized * force);
							mana -= 0.3f;
						}
						break;
		
					case 5:
						if(mana >= 0.4f)
						{
							GameObject newProjectile = (GameObject)Instantiate(spellArcaneSphere, mainCamera.transform.position, Quaternion.identity);
							newProjectile.GetComponent<Rigidbody>().AddForce(mouseDirection.normalized * force);
							mana -= 0.4f;
						}
						break;
		
					case 6:
						if(mana >= 0.9f)
						{
							GameObject newProjectile = (GameObject)Instantiate(spellBlastSphere, mainCamera.transform.position, Quaternion.identity);
							newProjectile.GetComponent<Rigidbody>().AddForce(mouseDirection.normalized * force);
							mana -= 0.9f;
						}
						break;
				}

			}
			
		}
		
		
	}
}
