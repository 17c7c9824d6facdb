/*
 * Keeps per-level game state in static fields, so any script can read or change it without a
 * reference. Awake resets this state whenever an instance wakes. It copies the sphere stock from
 * GameManager, zeroes score, kills and used counters, sets lives to 3 and finds the target the
 * enemies use.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour 
{
	public static GameObject enemyTarget;
	public static GameObject activeSphere;
	
	public static int liftPos;
	
	
	public static int levelScore;
	public static int levelLives;
	public static int levelKillCount;
	
	public static int sphereNormalLevel; 
	public static int sphereBoomCount;
	public static int sphereDecoyCount;
	public static int sphereHomingCount;
	public static int sphereIceCount;	
	public static int sphereHeavyCount;	

	public static int sphereNormalUsed;
	public static int sphereBoomUsed;
	public static int sphereDecoyUsed;
	public static int sphereHomingUsed;
	public static int sphereIceUsed;
	public static int sphereHeavyUsed;
	
	public static int tutorialStep;
	
	/// <summary>
	/// Serves as a shared 0→1→2 step for boomBreak.Update; Awake does not reset it, nor
	/// tutorialStep or spawnActive.
	/// </summary>
	public static int boomPreplay;
	
	public static bool spawnActive = true;

	void Awake () 
	{
		enemyTarget = GameObject.FindGameObjectWithTag("mainCameraParent");
		activeSphere = null;
		
		sphereNormalLevel = GameManager.instance.sphereNormalLevel; 
		sphereBoomCount = GameManager.instance.sphereBoomCount;
		sphereDecoyCount = GameManager.instance.sphereDecoyCount;
		sphereHomingCount = GameManager.instance.sphereHomingCount;
		sphereIceCount = GameManager.instance.sphereIceCount;
		sphereHeavyCount = GameManager.instance.sphereHeavyCount;

		levelScore = 0;
		levelKillCount = 0;
		levelLives = 3;
		// Starts at -1 for every level.
		liftPos = -1;
		
		sphereNormalUsed = 0;
		sphereBoomUsed = 0;
		sphereDecoyUsed = 0;
		sphereHomingUsed = 0;
		sphereIceUsed = 0;
		sphereHeavyUsed = 0;
	}
}
