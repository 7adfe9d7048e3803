/*
 * Runs an intro screen. Awake holds the game paused, the first button reveals child 0 and types
 * msg in, and the child's button unpauses, fades the background and hides this object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[RequireComponent(typeof (Text))]
public class TyperScript: MonoBehaviour
{

	public GameObject title;
	public GameObject button;
	public GameObject backgroundImage;
	
	public string msg = "Insert text here";
	public float startDelay = 2f;
	public float typeDelay = 0.1f;

	Text textComp;


	void Awake()
	{
		textComp = GetComponent<Text>();
		GameController.pauseGame = true;
	}//Awake

	void Start()
	{
	}//Start

	public System.Collections.IEnumerator TypeIn()
	{
		yield return new WaitForSeconds(startDelay);

		// Running to msg.Length inclusive ends on the full text; 16 characters take 17 steps, 1.7
		// s at a typeDelay of 0.1 s.
		for(int i = 0 ; i <= msg.Length ; i++)
		{
			textComp.text = msg.Substring(0, i);
			yield return new WaitForSeconds(typeDelay);
		}
	}

	public void OnButtonClick()
	{
		StartCoroutine(TypeIn());
		Destroy(title);
		Destroy(button);
		
		transform.GetChild(0).gameObject.SetActive(true);
	}

	public void OnButtonChildClick()
	{
		GameController.pauseGame = false;
		
		backgroundImage.GetComponent<Image>().CrossFadeAlpha(0f,0.5f,true);
		
		gameObject.SetActive(false);
		
	}

}
