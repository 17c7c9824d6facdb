/*
 * An ice patch that grows, freezes the enemy cubes it touches and counts those freezes toward two
 * achievements. It starts at 0.1 scale and grows in x and y up to about 10. After 18 s its child
 * particle emitter stops, 2 s later it shrinks, and 1 s after that it is destroyed. The freeze
 * counts belong to each patch, not to the level.
 */
using UnityEngine;
using System.Collections;

public class icePatch : MonoBehaviour {

	private int freezeCount = 0;
	private int freezeFireCount = 0;

	private bool isEnding = false;

	public GameObject particleIcedPrefab;

	void Start () {

		transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);

		StartCoroutine(Fade(18f));
	}
	
	void Update () {

		if (isEnding) {
			if (transform.localScale.x > 2f) {
				// Shrinks by 2 per frame regardless of frame time, so from 10 it takes about five
				// frames before it snaps to 0.001.
				transform.localScale -= new Vector3(2.0f, 2.0f, 0f);

			} else {
				transform.localScale = new Vector3(0.001f, 0.001f, 0.1f);
			}
		} else {
			if (transform.localScale.x < 10f) {
				// Grows 12 units per second, reaching 10 from 0.1 in under a second; the last
				// frame can overshoot slightly.
				transform.localScale += new Vector3(1.0f, 1.0f, 0f) * 12 * Time.deltaTime;
			}
		}
	}

	void OnTriggerEnter(Collider otherObject) {
		if (otherObject.tag == "enemy" || otherObject.tag == "enemyMini") {

			if (otherObject.tag == "enemy") {
				cubeEnemy CE = (cubeEnemy)otherObject.gameObject.GetComponent("cubeEnemy");
				Instantiate(particleIcedPrefab, CE.transform.position, Quaternion.identity);
			
				freezeCount ++;
				CE.iceCube(true);

				// Fire cubes count toward both totals.
				if (CE.cubeSize == cubeEnemy.CubeSize.fire) {
					freezeFireCount ++;
				}

			} else {
				cubeEnemyMini CEM = (cubeEnemyMini)otherObject.gameObject.GetComponent("cubeEnemyMini");
				CEM.iceCube(true);
			}
		
			// Only full enemies count; minis are frozen but never counted. Once the threshold is
			// reached, every later enemy freeze repeats the check, gated only by the stored
			// achievement flag.
			if (otherObject.tag == "enemy" && freezeCount >= 30 ) {

				if (GameManager.instance.Achievements[29] != 1) {
					GameObject achievement = GameObject.FindGameObjectWithTag("achievement");
					achieve achieveScript = (achieve)achievement.GetComponent("achieve");
					achieveScript.showAchievement(29);
				}
			}

			if (otherObject.tag == "enemy" &&  freezeFireCount >= 10) {

				if (GameManager.instance.Achievements[41] != 1) {
					GameObject achievement = GameObject.FindGameObjectWithTag("achievement");
					achieve achieveScript = (achieve)achievement.GetComponent("achieve");
					achieveScript.showAchievement(41);
				}	
			}
		}
	}

	IEnumerator Fade(float lifeSpan) {

		yield return new WaitForSeconds(lifeSpan);

		ParticleEmitter particleEmit = this.GetComponentInChildren<ParticleEmitter>();
		particleEmit.emit = false;

		yield return new WaitForSeconds(2);

		isEnding = true;

		yield return new WaitForSeconds(1);

		Destroy(gameObject);
	}
}
