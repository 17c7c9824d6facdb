/*
 * Reuses a pool of 10 child explosion objects in rotation: spawnSplosion scales the next one
 * uniformly, moves it and starts it. The index wraps after 9.
 */
using UnityEngine;

public class SplosionManager : MonoBehaviour 
{
	/// <summary>
	/// The array is static and filled by Start, so spawnSplosion only works after an instance has
	/// started.
	/// </summary>
	public static GameObject[] splosions = new GameObject[10];
	int i;
	public static int j = 0;

	// Use this for initialization
	void Start() {
		foreach(Transform splosion in transform)
		{
			splosions[i] = splosion.gameObject;
			i += 1;
		} // foreach
	}
	
	public static void spawnSplosion(Vector3 spawnPos, float splodeScale)
	{
		splosions[j].transform.localScale = new Vector3(splodeScale, splodeScale, splodeScale);
		splosions[j].transform.position = spawnPos;
		explosion SFP = (explosion)splosions[j].GetComponent("explosion");
		SFP.startSplode();
		j = j+1;
		if (j > 9)
		{
			j = 0;
		}
	
	}
}
