/*
 * Spawns enemy cubes at random spawn points for endless mode and saves the kill count as it goes.
 * Start restores a kill count saved under the current level and shows it. Update checks every two
 * seconds of fixed time whether fewer than 40 objects tagged "enemy" exist. If so, and while the
 * shared LevelManager.spawnActive flag is set, it calls SpawnCube. SpawnCube picks a weight table
 * and speed from the kill count and passes them to chooseCube, which instantiates one prefab.
 * Every five seconds, while spawning is active, the kill count is saved through GameManager.
 */
using UnityEngine;

public class EndlessManager : MonoBehaviour 
{

// Objects //
	private GameObject[] 	cubesArray;
	/// <summary>
	/// Filled once in Start from objects tagged "endlessSP"; chooseCube indexes it, so at least one
	/// such object must exist.
	/// </summary>
	private GameObject[] 	spawnPoints;
	
	// Variables //
	private float 	countTime;
	private int 	cubeCount;
	private GameObject currentSP;
	private GameObject cubeClone;
	private float 	saveTime;

//Public 
	public GameObject 		cubeSmall;
	public GameObject 		cubeFire;
	public GameObject 		cubeGhost;
	public GameObject 		cubeLarge;
	public GameObject 		cubeHeavyLarge;
	public GameObject 		cubeHeavySmall;
	public GameObject 		cubeShielder;

	// Initiation
	void Start () 
	{
		// countTime and saveTime both start here, so the first spawn check comes two seconds in
		// and the first save five seconds in.
		countTime = Time.fixedTime;
		spawnPoints = GameObject.FindGameObjectsWithTag("endlessSP");
		LevelManager.spawnActive = true;
		saveTime = Time.fixedTime;
		
		string getSaveKey = GameManager.instance.currentLevel.ToString();
		
		// The key adds the level number to the prefix, so level 3 reads "endlessSave3".
		if (PlayerPrefs.HasKey("endlessSave"+getSaveKey))
		{
			LevelManager.levelKillCount = PlayerPrefs.GetInt ("endlessSave"+getSaveKey);
			
			GameObject scoreLivesObj = GameObject.FindGameObjectWithTag("scoreLives");
			scoreLives SL = (scoreLives)scoreLivesObj.GetComponent("scoreLives");
			SL.ShowScore(LevelManager.levelKillCount);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if ((Time.fixedTime - countTime) >= 2)
		{
			cubesArray = GameObject.FindGameObjectsWithTag("enemy");
			cubeCount = cubesArray.Length;

			// The cap of 40 counts every enemy-tagged object, not only spawned ones, and at most
			// one cube is spawned per two-second check.
			if ((cubeCount < 40) && (LevelManager.spawnActive))
			{
					SpawnCube();
			}	
			
			countTime = Time.fixedTime;
		}
		
		if(((Time.fixedTime - saveTime) >= 5) && LevelManager.spawnActive)
		{
			GameManager.instance.SaveEndless(LevelManager.levelKillCount);
			saveTime = Time.fixedTime;
		}
	}
	
	void SpawnCube ()
	{
		// Kill-count bands choose ever richer mixes and faster speeds; from 250 kills on, the
		// table stops changing.
		if (LevelManager.levelKillCount < 40)
		{
			chooseCube(100,0,0,0,0,0,0, 1.0f);
		}
		else if (LevelManager.levelKillCount < 70)
		{
			chooseCube(50,100,0,0,0,0,0, 1.25f);
		}
		else if (LevelManager.levelKillCount < 100)
		{
			chooseCube(40,80,100,0,0,0,0, 1.30f);
		}
		else if (LevelManager.levelKillCount < 140)
		{
			chooseCube(30,60,80,100,0,0,0, 1.5f);
		}
		else if (LevelManager.levelKillCount < 200)
		{
			chooseCube(20,40,60,80,100,0,0, 1.6f);
		}
		else if (LevelManager.levelKillCount < 250)
		{
			chooseCube(10,20,50,70,80,100,0, 1.7f);
		}
		else if (LevelManager.levelKillCount < 350)
		{
			chooseCube(5,15,30,50,70,90,100, 1.7f);
		}
		else if (LevelManager.levelKillCount >= 350)
		{
			chooseCube(5,15,30,50,70,90,100, 1.7f);
		}
	}
	
	/// <summary>
	/// The weights are cumulative upper bounds out of 100, and a cube type wins when randPoint is
	/// at or below its bound and above all earlier ones. With (50,100,0,…), a roll of 73 gives a
	/// heavy small cube. Every table SpawnCube passes ends in 100, and the float range includes
	/// 100, so some branch always matches.
	/// </summary>
	void chooseCube(float small, float heavysmall, float large, float heavylarge, float ghost, float fire, float shielder, float speedy)
	{
		float randPoint = Random.Range(0f,100f);
		// Integer Random.Range excludes its maximum, so this yields 1..Length, and subtracting 1
		// gives a valid 0-based index.
		int randSpawn = Random.Range (1, spawnPoints.Length + 1);
		
		currentSP = spawnPoints[randSpawn-1];
		
		if (randPoint <= small)
		{
			cubeClone = (GameObject)Instantiate(cubeSmall, currentSP.transform.position, Quaternion.identity); 
		}
		else if (randPoint <= heavysmall)
		{
			cubeClone = (GameObject)Instantiate(cubeHeavySmall, currentSP.transform.position, Quaternion.identity); 
		}
		else if (randPoint <= large)
		{
			cubeClone = (GameObject)Instantiate(cubeLarge, currentSP.transform.position, Quaternion.identity); 
		}
		else if (randPoint <= heavylarge)
		{
			cubeClone = (GameObject)Instantiate(cubeHeavyLarge, currentSP.transform.position, Quaternion.identity); 
		}
		else if (randPoint <= ghost)
		{
			cubeClone = (GameObject)Instantiate(cubeGhost, currentSP.transform.position, Quaternion.identity); 
		}
		else if (randPoint <= fire)
		{
			cubeClone = (GameObject)Instantiate(cubeFire, currentSP.transform.position, Quaternion.identity); 
		}
		else if (randPoint <= shielder)
		{
			cubeClone = (GameObject)Instantiate(cubeShielder, currentSP.transform.position, Quaternion.identity); 
		}
	
		// The chosen prefab must carry a cubeEnemy component, since its speed is overwritten with
		// the band's value.
		cubeEnemy cESpeed = (cubeEnemy)cubeClone.GetComponent("cubeEnemy");
		cESpeed.speed = speedy;
		
	}
}
