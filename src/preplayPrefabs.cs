/*
 * Spawns one boom break prefab at (0, 1, 0) on start, unless LevelManager.boomPreplay is 2.
 */
using UnityEngine;

public class preplayPrefabs : MonoBehaviour 
{
	public GameObject boomBreak;
	private GameObject breakClone;


	void Start () 
	{

		if(LevelManager.boomPreplay != 2)
		{
			Vector3 currentPos = new Vector3(0,1f,0);
				
			breakClone = (GameObject) Instantiate(boomBreak, currentPos, Quaternion.identity);	
			
		}
	}

}
