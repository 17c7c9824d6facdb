/*
 * Runs a slow-motion cycle through bulletTimeStep, paused while isMenuOpen is set. In step 1,
 * timeScale drops by 0.2 per frame to 0.2 or below, then step 2 holds it at 0.2 and starts
 * bulletTimeWait. When that wait ends it sets step 3, which raises timeScale by 0.2 per frame to 1
 * and clears the step to 0. The explosion sound's pitch follows timeScale, raised by a factor of
 * 1.25 while slowing and holding.
 */
using UnityEngine;
using System.Collections;

public class bulletTime : MonoBehaviour 
{
	public int bulletTimeStep;
	float bulletTimeRate = .20f;
	float bulletTimeScale = .20f;
	public bool isMenuOpen;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update() 
	{
		if ((bulletTimeStep != 0) && (!isMenuOpen))
		{
			if (bulletTimeStep == 1)
			{
				
				Time.timeScale -= bulletTimeRate;
				AudioManager.instance.boomExplosionSound.audio.pitch = Time.timeScale*1.25f;
				if (Time.timeScale <= bulletTimeScale)
				{
					bulletTimeStep = 2;
					// The coroutine is started by name.
					StartCoroutine( "bulletTimeWait" );
				}
			}
			else if (bulletTimeStep == 2)
			{
				Time.timeScale = bulletTimeScale;
				AudioManager.instance.boomExplosionSound.audio.pitch = Time.timeScale*1.25f;

			}
			else if (bulletTimeStep == 3)
			{
				Time.timeScale += bulletTimeRate;
				AudioManager.instance.boomExplosionSound.audio.pitch = Time.timeScale;
				// Clamping to exactly 1.0 undoes any overshoot from the 0.2 increments.
				if (Time.timeScale >= 1)
				{
					Time.timeScale = 1.0f;
					AudioManager.instance.boomExplosionSound.audio.pitch = Time.timeScale;
					bulletTimeStep = 0;
				}
			}
		}
	}
			
	IEnumerator bulletTimeWait() 
	{
		// This wait runs in scaled time, so at timeScale 0.2 it lasts about 0.45 seconds of real
		// time.
		yield return new WaitForSeconds(.09f);
		bulletTimeStep = 3;
	}
}
