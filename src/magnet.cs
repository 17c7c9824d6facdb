/*
 * Spins its parent 35 degrees per second about y. It destroys any playerSphere- or decoy-tagged
 * object entering its trigger, with an explosion and sound, unless that object is a heavy sphere.
 */
using UnityEngine;

public class magnet : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
		transform.parent.Rotate(new Vector3(0f, 35f,0) * Time.deltaTime);
	}

	void OnTriggerEnter(Collider otherObject) {

		if (otherObject.tag == "playerSphere" || otherObject.tag == "decoy") {

			// Decoys go through the same cast, so they must also carry a playerSphere component.
			playerSphere PS = (playerSphere)otherObject.gameObject.GetComponent("playerSphere");

			if (PS.playerType != playerSphere.PlayerType.heavy) {

				SplosionManager.spawnSplosion(otherObject.gameObject.transform.position, 1);

				AudioManager.instance.playCubeExplosionSound();

				Destroy(otherObject.gameObject);
			}
		}
	}
}
