/*
 * Tracks which of seven spells is chosen and lights its icon. The scroll wheel, number keys 1 to 7
 * and the public select methods all set spellNumber, counted 1 to 7. Every frame Update maps that
 * number to a select method. The method sets spellSelected, counted 0 to 6, for SpellController to
 * read, and shows only that spell's highlight image.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpellSelector: MonoBehaviour
{

	public int spellSelected = 0;
	private int spellNumber = 1;
	/// <summary>
	/// Filled in Start in hierarchy order. Entries 1 to 7 are the highlights, one per spell, and
	/// entry 0 is never switched, so at least eight Image components must sit on this object and
	/// its children.
	/// </summary>
	private Image[] childsImageComponent;
	
	// Use this for initialization
	void Start ()
	{
		childsImageComponent = transform.GetComponentsInChildren<Image>();
		// Leaves entry 1 lit, so the screen matches the starting fire selection.
		for (int i = 2; i < 8; i++)
		{
			childsImageComponent[i].enabled = false;
		}
	}//Start()
	
	// Update is called once per frame
	void Update ()
	{
		// Scrolling moves one step per frame and stops at the ends, 1 and 7, without wrapping. A
		// number key pressed in the same frame wins, since it is applied afterwards.
		if(Input.GetAxis("Mouse ScrollWheel") > 0f ) // forward
		{
			NextSpell();
		}
		else if(Input.GetAxis("Mouse ScrollWheel") < 0f ) // backwards
		{
			PreviousSpell();
		}



		if( Input.GetKeyDown(KeyCode.Alpha1) )
		{
			spellNumber = 1;
		}
		else if(Input.GetKeyDown(KeyCode.Alpha2))
		{
			spellNumber = 2;
		}
		else if(Input.GetKeyDown(KeyCode.Alpha3))
		{
			spellNumber = 3;
		}
		else if(Input.GetKeyDown(KeyCode.Alpha4))
		{
			spellNumber = 4;
		}
		else if(Input.GetKeyDown(KeyCode.Alpha5))
		{
			spellNumber = 5;
		}
		else if(Input.GetKeyDown(KeyCode.Alpha6))
		{
			spellNumber = 6;
		}
		else if(Input.GetKeyDown(KeyCode.Alpha7))
		{
			spellNumber = 7;
		}
		
		// The highlight is rebuilt from spellNumber every frame. The select methods set spellNumber
		// too, so a click on a spell icon stays chosen.
		switch (spellNumber)
		{
			case 1:
				selectFireSpell();
				break;
			case 2:
				selectFlareSpell();
				break;
			case 3:
				selectThunderSpell();
				break;
			case 4:
				selectStormSpell();
				break;
			case 5:
				selectEarthSpell();
				break;
			case 6:
				selectArcaneSpell();
				break;
			case 7:
				selectBlastSpell();
				break;
			default:
				break;
		}
	}//Update()

	public void selectFireSpell()
	{
		spellSelected = 0;
		spellNumber = 1;
		// Clearing all seven before lighting one keeps exactly one highlight on; the other select
		// methods repeat this with their own index.
		for (int i = 1; i < 8; i++)
		{
			childsImageComponent[i].enabled = false;
		}
		childsImageComponent[1].enabled = true;
	}//SelectFireSpell

	public void selectFlareSpell()
	{
		spellSelected = 1;
		spellNumber = 2;
		for (int i = 1; i < 8; i++)
		{
			childsImageComponent[i].enabled = false;
		}
		childsImageComponent[2].enabled = true;
	}//selectFlareSpell
	
	public void selectThunderSpell()
	{
		spellSelected = 2;
		spellNumber = 3;
		for (int i = 1; i < 8; i++)
		{
			childsImageComponent[i].enabled = false;
		}
		childsImageComponent[3].enabled = true;
	}//selectThunderSpell
	
	public void selectStormSpell()
	{
		spellSelected = 3;
		spellNumber = 4;
		for (int i = 1; i < 8; i++)
		{
			childsImageComponent[i].enabled = false;
		}
		childsImageComponent[4].enabled = true;
	}//selectStormSpell
	
	public void selectEarthSpell()
	{
		spellSelected = 4;
		spellNumber = 5;
		for (int i = 1; i < 8; i++)
		{
			childsImageComponent[i].enabled = false;
		}
		childsImageComponent[5].enabled = true;
	}//selectEarthSpell
	
	public void selectArcaneSpell()
	{
		spellSelected = 5;
		spellNumber = 6;
		for (int i = 1; i < 8; i++)
		{
			childsImageComponent[i].enabled = false;
		}
		childsImageComponent[6].enabled = true;
	}//selectArcaneSpell
	
	public void selectBlastSpell()
	{
		spellSelected = 6;
		spellNumber = 7;
		for (int i = 1; i < 8; i++)
		{
			childsImageComponent[i].enabled = false;
		}
		childsImageComponent[7].enabled = true;
	}//selectBlastSpell

	void NextSpell()
	{
		if(spellNumber < 7)
		{
			spellNumber ++;
		}
	}//NextSpell

	void PreviousSpell()
	{
		if(spellNumber > 1)
		{
			spellNumber --;
		}
	}//PreviousSpell
	
}//SpellSelector
