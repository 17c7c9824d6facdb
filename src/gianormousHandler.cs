/*
 * After 3 seconds the object named cubeGianormous is moved to (0, 40, 30), and contact with an
 * enemy-tagged collider destroys this object, which also stops the pending move if it happens
 * first.
 */
using UnityEngine;
using System.Collections;

public class gianormousHandler : MonoBehaviour {

	private GameObject cubeGianormous;

	void Start () {
		cubeGianormous = GameObject.Find("cubeGianormous");
		StartCoroutine(Delay());
	}

	void OnTriggerEnter(Collider otherObject) {
		if (otherObject.gameObject.tag == "enemy") {
			Destroy(gameObject);
		}
	}
	IEnumerator Delay() {
		yield return new WaitForSeconds(3f);
		cubeGianormous.transform.position = new Vector3(0, 40, 30);
	}
}
