/*
 * Animates the boss's face from the share of enemy cubes left and feeds cubes into four launchers.
 * Start takes a weighted starting count and a snapshot of the enemies, caches eight face parts and
 * starts a five-second delay. Once per second of fixed time, Update recounts and slides the brow
 * and mouth parts between fixed heights by the ratio of the current count to the starting count.
 * Once the delay ends, each tick also hands at most one cube to a free launcher.
 */
using UnityEngine;
using System.Collections;

public class boss : MonoBehaviour 
{

// Objects //
	private GameObject[] 	bossCubes;
	/// <summary>
	/// Snapshot from Start. Entries are nulled once handed to a launcher, and destroyed cubes also
	/// compare equal to null, so both are skipped.
	/// </summary>
	private GameObject[] 	tankCubes;
	
	// Variables //
	private float 	countTime;
	private int 	cubeCountStart;
	private int	cubeCount;
	
	private GameObject M1;
	private GameObject M2;
	private GameObject M3;
	private GameObject M4;
	private GameObject R1;
	private GameObject R3;
	private GameObject L1;
	private GameObject L3;

	private int 	launching;
	
	private float 	eyebrowTopY = .225f;
	private float 	eyebrowBotY = .162f;
	private float 	outerMouthTopY = -.054f;
	private float 	outerMouthBotY = -.144f;
	private float 	innerMouthTopY = -.077f;
	private float 	innerMouthBotY = -.117f;

	private int activeLauncherNum = 1;
	
	// Initiation
	void Start () 
	{
		countTime = Time.fixedTime;

		tankCubes = GameObject.FindGameObjectsWithTag("enemy");
		countCubes();
		// The starting count is the denominator of every face ratio; with no enemies at start it
		// is 0 and the ratios become NaN.
		cubeCountStart = cubeCount;

		M1 = transform.Find("M1").gameObject;
		M2 = transform.Find("M2").gameObject;
		M3 = transform.Find("M3").gameObject;
		M4 = transform.Find("M4").gameObject;
		R1 = transform.Find ("R1").gameObject;
		R3 = transform.Find ("R3").gameObject;
		L1 = transform.Find ("L1").gameObject;
		L3 = transform.Find ("L3").gameObject;
		
		StartCoroutine( LaunchDelay() );
	}
	
	// Update is called once per frame
	void Update () 
	{
		if ((Time.fixedTime - countTime) >= 1)
		{
			countCubes();
			
			// Face Muscle physics calculations
			// Eyes
			float leftEyeTopH = eyebrowTopY- ((float)cubeCount/(float)cubeCountStart)*(eyebrowTopY-eyebrowBotY);
			L1.transform.localPosition = new Vector3 (L1.transform.localPosition.x, leftEyeTopH, L1.transform.localPosition.z);
			R1.transform.localPosition = new Vector3 (R1.transform.localPosition.x, leftEyeTopH, R1.transform.localPosition.z);
			
			float leftEyeBotH = eyebrowBotY + ((float)cubeCount/(float)cubeCountStart)*(eyebrowTopY-eyebrowBotY);
			L3.transform.localPosition = new Vector3 (L3.transform.localPosition.x, leftEyeBotH, L3.transform.localPosition.z);
			R3.transform.localPosition = new Vector3 (R3.transform.localPosition.x, leftEyeBotH, R3.transform.localPosition.z);

			// Mouth
			float outerMouthTopH = (outerMouthBotY+((float)cubeCount/(float)cubeCountStart)*(outerMouthTopY-outerMouthBotY));
			M1.transform.localPosition = new Vector3(M1.transform.localPosition.x, outerMouthTopH, M1.transform.localPosition.z);
			M4.transform.localPosition = new Vector3(M4.transform.localPosition.x, outerMouthTopH, M4.transform.localPosition.z);
			
			// The inner mouth moves from -0.117 at r=0 up to -0.077 at r=1.
			float innerMouthTopH = (innerMouthBotY+((float)cubeCount/(float)cubeCountStart)*(innerMouthTopY-innerMouthBotY));
			M2.transform.localPosition = new Vector3(M2.transform.localPosition.x, innerMouthTopH, M2.transform.localPosition.z);
			M3.transform.localPosition = new Vector3(M3.transform.localPosition.x, innerMouthTopH, M3.transform.localPosition.z);

			if (launching == 1)
			{
				lookForEmptyLauncher();

			}
			
			countTime = Time.fixedTime;
		}
	}
	
	/// <summary>
	/// Weights match ScoreManager's sizes: 1 for small, fire and shielder cubes, 5 for large and 25
	/// for huge; other sizes count 0.
	/// </summary>
	void countCubes()
	{
		bossCubes = GameObject.FindGameObjectsWithTag("enemy");
		cubeCount = 0;
		
		foreach (GameObject bossCube in bossCubes)
		{
			cubeEnemy sizeSelect = (cubeEnemy)bossCube.GetComponent("cubeEnemy");
			if ((sizeSelect.cubeSize == cubeEnemy.CubeSize.small)
				||(sizeSelect.cubeSize == cubeEnemy.CubeSize.fire)||(sizeSelect.cubeSize == cubeEnemy.CubeSize.shielder))
			{
				cubeCount = (cubeCount + 1);
			}
			else if (sizeSelect.cubeSize == cubeEnemy.CubeSize.large)
			{
				cubeCount = (cubeCount + 5);
			}
			else if (sizeSelect.cubeSize == cubeEnemy.CubeSize.huge)
			{
				cubeCount = (cubeCount + 25);
			}
		} // foreach	
	}
	
	/// <summary>
	/// Checks only the current launcher, found by name "launcher1" to "launcher4". If its state is
	/// 0, it loads the first cube still in the snapshot and removes it. Otherwise it moves on to
	/// the next number, wrapping 4 back to 1, so one launcher is checked per second.
	/// </summary>
	void lookForEmptyLauncher()
		{
			GameObject activeLauncher = GameObject.Find(("launcher"+activeLauncherNum)).gameObject;
			launcher activeLauncherState = (launcher)activeLauncher.GetComponent("launcher"); 
		
			if (activeLauncherState.launcherState == 0)
			{

				for (int i=0; i < tankCubes.Length; i++)
				{
					
					if (tankCubes[i] != null)
					{

						
						activeLauncherState.loadLauncher(tankCubes[i]);
						tankCubes[i] = null;
						break;
					}
				}
				
			}
			else
			{
				activeLauncherNum = activeLauncherNum + 1;
				if (activeLauncherNum >4)
				{
					activeLauncherNum = 1;
				}
			}
		}
	
	/// <summary>
	/// WaitForSeconds uses scaled time, so bullet time lengthens this delay.
	/// </summary>
	IEnumerator LaunchDelay()
	{
		yield return new WaitForSeconds(5f);
		launching = 1;
	}
}
