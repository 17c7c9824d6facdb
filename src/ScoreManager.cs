/*
 * Turns each kill into score and a combo multiplier, updates the LevelManager totals and places a
 * pooled floating score at the kill. It also spawns the end-of-game object. The instance property
 * finds or creates a single ScoreManager. Start caches up to 20 child score objects as the pool
 * and the scoreLives display, and totals a baseline score from the enemies present. ShowScore is
 * called once per kill, and EndGame spawns one ending prefab depending on the mode and level.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour 
{
	/// <summary>
	/// Start fills this pool from the children in order; more than 20 children would run past its
	/// end.
	/// </summary>
	public GameObject[] scores = new GameObject[20];
	
	public float 	timeSinceLastScore;
	public int 		multiplier;
	public int 		multCount;
	
	public int 		scoreToAdd;
	
	private int 	i;
	/// <summary>
	/// j is the next pool slot ShowScore will reuse.
	/// </summary>
	private int 	j;
	
	public GameObject scoreLives;
	public scoreLives SL;
	public GameObject cubeEndParent;
	public GameObject cubeEndParentEndless;
	public GameObject theEndParent;
	bool endGameSpawned;
	
	public int baselineScore;
	bool theEndSpawned;

	//singleton
	private static ScoreManager s_Instance = null;
	
	/// <summary>
	/// This getter looks the object up lazily; if none is in the scene it creates a new "Score
	/// Manager" object, and it logs an error only in the editor outside play mode.
	/// </summary>
	public static ScoreManager instance 
	{
		get 
		{
			if (s_Instance == null)
			{
		         s_Instance = FindObjectOfType(typeof(ScoreManager)) as ScoreManager;
		         
		         if (s_Instance == null)
		         {
		         	if(Application.isEditor && !Application.isPlaying)
		         	{
		         		Debug.LogError("Could not locate a ScoreMaster object.");
		         	}
		         		
		         	s_Instance = new GameObject("Score Manager").AddComponent(typeof(ScoreManager)) as ScoreManager;
		         }
			}
			return s_Instance;
		}
	}

	
	// Use this for initialization
	void Start () 
	{
		timeSinceLastScore = Time.fixedTime;
		// Determine Scores
		foreach(Transform score in transform)
		{
			scores[i] = score.gameObject;
			i += 1;
		} // foreach
		
		scoreLives = GameObject.FindGameObjectWithTag("scoreLives");
		SL = (scoreLives)scoreLives.GetComponent("scoreLives");
		
		multiplier = 1;
		multCount = 0;
		
		baselineScore = 0;
		
		endGameSpawned = false;
		
		countCubes();
	}
	
	
	public void ShowScore(Vector3 spawnPos, int scoreAdd)
	{
		// A kill within one second of the last one extends the chain, and otherwise the chain
		// restarts at 1 and the pool at slot 0. The multiplier equals the chain length capped at
		// 5: a third quick kill gives 3, and an eighth gives 5.
		if ((Time.fixedTime - timeSinceLastScore) < 1.0f)
		{
			multCount = multCount + 1;
		}
		else
		{
			multCount = 1;
			j=0;
		}	
		
		if (multCount < 6)
		{
			multiplier = multCount;
		}
		else
		{
			multiplier = 5;
		}
		
		// Chains of 20, 40 and 60 trigger achievements 21, 22 and 23, checked on every call until
		// GameManager marks them as 1.
		if ((multCount >= 20) && (GameManager.instance.Achievements[21] != 1))
		{
			GameObject achv = GameObject.FindGameObjectWithTag("achievement");
			achieve ach = (achieve)achv.GetComponent("achieve"); 
			ach.showAchievement(21);
		}
		
		if ((multCount >= 40) && (GameManager.instance.Achievements[22] != 1))
		{
			GameObject achv = GameObject.FindGameObjectWithTag("achievement");
			achieve ach = (achieve)achv.GetComponent("achieve"); 
			ach.showAchievement(22);
		}
		
		if ((multCount >= 60) && (GameManager.instance.Achievements[23] != 1))
		{
			GameObject achv = GameObject.FindGameObjectWithTag("achievement");
			achieve ach = (achieve)achv.GetComponent("achieve"); 
			ach.showAchievement(23);
		}
		
		timeSinceLastScore = Time.fixedTime;
		
		// For example, a base of 10 at multiplier 4 adds 40.
		scoreToAdd = scoreAdd*multiplier;
		
		LevelManager.levelKillCount = LevelManager.levelKillCount+1;
		LevelManager.levelScore = LevelManager.levelScore + scoreToAdd;
		// A positive box shows the score, a negative box (endless mode) shows the kill count, and
		// zero updates nothing.
		if (GameManager.instance.boxSelected > 0)
		{
			SL.ShowScore(LevelManager.levelScore);
		}
		else if (GameManager.instance.boxSelected < 0)
		{
			SL.ShowScore(LevelManager.levelKillCount);
		}
		
		
		
		scores[j].transform.position = spawnPos;
		scoreFloatParent SFP = (scoreFloatParent)scores[j].GetComponent("scoreFloatParent");
		SFP.ShowScores();
		
		j = j+1;
		
		// After slot 19 the pool wraps to 0, or to 5 while the multiplier is at its cap, so slots
		// 0–4 are skipped then.
		if (j > 19)
		{
			if (multiplier == 5)
			{
				j = 5;
			}
			else
			{
				j = 0;
			}
		}
		
	}
	
	/// <summary>
	/// A positive box on "Level3_10" with lives left spawns theEndParent once, at z 26, without
	/// setting endGameSpawned, so a later call falls through to cubeEndParent. A negative box
	/// spawns the endless ending, and a box of 0 spawns nothing.
	/// </summary>
	public void EndGame()
	{
		if (!endGameSpawned)
		{
			if (GameManager.instance.boxSelected > 0)
			{
				// For example, box 3 and level 10 give "Level3_10".
				string levelUnlocked = "Level"+GameManager.instance.currentBox+"_"+GameManager.instance.currentLevel;
				if ((levelUnlocked == "Level3_10")&& (!theEndSpawned)&& (LevelManager.levelLives > 0))
				{
					theEndSpawned = true;
					Vector3 spawnPos = new Vector3(0, 0, 26);
					Instantiate(theEndParent, spawnPos, Quaternion.identity);
				}
				else
				{
					Vector3 spawnPos = new Vector3(0, 0, 0);
					Instantiate(cubeEndParent, spawnPos, Quaternion.identity);
					endGameSpawned = true;
				}
				
			}
			else if (GameManager.instance.boxSelected < 0)
			{
				Vector3 spawnPos = new Vector3(0, 0, 0);
				Instantiate(cubeEndParentEndless, spawnPos, Quaternion.identity);
				endGameSpawned = true;
			}
			
			
		}
	}
	
	/// <summary>
	/// Small, fire and shielder cubes add smallValue. Large adds largeValue plus five smalls, and
	/// huge adds giantValue plus five larges' worth. With values 10, 50 and 200, a large is worth
	/// 100 and a huge 700; other sizes add nothing.
	/// </summary>
	void countCubes()
	{
		GameObject[] tankCubes = GameObject.FindGameObjectsWithTag("enemy");
			
		foreach (GameObject tankCube in tankCubes)
		{
			cubeEnemy sizeSelect = (cubeEnemy)tankCube.GetComponent("cubeEnemy");
			if ((sizeSelect.cubeSize == cubeEnemy.CubeSize.small)
				||(sizeSelect.cubeSize == cubeEnemy.CubeSize.fire)||(sizeSelect.cubeSize == cubeEnemy.CubeSize.shielder))
			{
				baselineScore = baselineScore + GameManager.instance.smallValue;
			}
			else if (sizeSelect.cubeSize == cubeEnemy.CubeSize.large)
			{
				baselineScore = baselineScore + GameManager.instance.largeValue + GameManager.instance.smallValue*5;
			}
			else if (sizeSelect.cubeSize == cubeEnemy.CubeSize.huge)
			{
				baselineScore = baselineScore + GameManager.instance.giantValue + (GameManager.instance.largeValue + GameManager.instance.smallValue*5)*5;
			}
		} // foreach	
	}
}
