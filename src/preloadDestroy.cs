/*
 * Removes its own object one second after start, using a coroutine started by name.
 */
using UnityEngine;
using System.Collections;

public class preloadDestroy : MonoBehaviour 
{

						// Use this for initialization
	void Start () 
	{
		StartCoroutine("delayDestroy");
	}
	

	IEnumerator delayDestroy()
	{
		yield return new WaitForSeconds(1.0f);
		Destroy(gameObject);
	}
}
