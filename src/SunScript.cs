/*
 * Turns the sun with the real clock and swaps skyboxes by the local hour. Start sets initAngle
 * from the time of day. Each frame, Update rotates about the z axis from that angle at omega
 * radians per second and picks the skybox and the light on the first child.
 */
using UnityEngine;
using System;

public class SunScript: MonoBehaviour
{
	public float omega;
	public Material skyboxTwilight, skyboxDawn, skyboxDay, skyboxNight;

	private float omegaDegree;
	public float initAngle;
	private float deltaDegree;
	private float hundredthsSinceSeven;

	void Start()
	{
		omegaDegree = omega * Mathf.Rad2Deg;
		deltaDegree = 15f/(60f*60f*100f);
		// Minutes since 7:00 times 6000 gives hundredths of a second, and deltaDegree spreads 15
		// degrees over an hour's 360,000 hundredths. At 10:30 that is 210 minutes, 1,260,000
		// hundredths and 52.5 degrees; before 7:00 the angle is negative.
		hundredthsSinceSeven = DateTime.Now.Hour*60f + DateTime.Now.Minute -420f;
	    hundredthsSinceSeven *=60f * 10*10;
		initAngle = deltaDegree*hundredthsSinceSeven;

		// skybox change
		if(DateTime.Now.Hour > 9 && DateTime.Now.Hour < 17)
		{
			RenderSettings.skybox = skyboxDay;
		}
		else if(DateTime.Now.Hour > 17 && DateTime.Now.Hour < 19)
		{
			RenderSettings.skybox = skyboxDawn;
		}
		else if(DateTime.Now.Hour > 19 && DateTime.Now.Hour < 7)
		{
			RenderSettings.skybox = skyboxNight;
		}
		else if(DateTime.Now.Hour > 7 && DateTime.Now.Hour < 9)
		{
			RenderSettings.skybox = skyboxTwilight;
		}

	}//start

	void Update()
	{
		transform.rotation = Quaternion.Euler (0 , 90f, initAngle+omegaDegree * Time.time);

		// skybox change
		if(DateTime.Now.Hour >= 9 && DateTime.Now.Hour < 17)
		{
			RenderSettings.skybox = skyboxDay;
			transform.GetChild(0).GetComponent<Light>().enabled = true;
		}
		else if(DateTime.Now.Hour >= 17 && DateTime.Now.Hour < 19)
		{
			RenderSettings.skybox = skyboxDawn;
			transform.GetChild(0).GetComponent<Light>().enabled = true;
		}
		else if((DateTime.Now.Hour >= 19 && DateTime.Now.Hour <= 23) || (DateTime.Now.Hour >= 0 && DateTime.Now.Hour < 7))
		{
			RenderSettings.skybox = skyboxNight;

			transform.GetChild(0).GetComponent<Light>().enabled = false;
		}
		else if(DateTime.Now.Hour >= 7 && DateTime.Now.Hour < 9)
		{
			RenderSettings.skybox = skyboxTwilight;

			transform.GetChild(0).GetComponent<Light>().enabled = true;
			
		}
	}//Update
	
}//SunScript
