/*
 * Pushes its child pieces apart with an explosion force centered on this object, then destroys the
 * whole object after 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class livesShatter : MonoBehaviour {

	/// <summary>
	/// More than eight children would run past this array; with fewer, the spare slots stay null
	/// and Splode skips them.
	/// </summary>
	private GameObject[] subCubes = new GameObject[8];

	private int i;
	
	void Start () {

		foreach (Transform child in transform) {
			subCubes[i] = child.gameObject;
			i++;
		}

		Splode();
	}

	void Splode () {
		
		foreach (GameObject gO in subCubes) {

			if (gO != null) {
				gO.rigidbody.AddExplosionForce(2, transform.position, 15.0f, 0);
			}
		}
		
		StartCoroutine(Fade());
	}

	IEnumerator Fade () {
		yield return new WaitForSeconds(3);
		Destroy(gameObject);
	}
}
