/*
 * Credits scene object that makes itself LevelManager's enemyTarget and plays a heavy bounce sound
 * when an enemy hits it. After 0.1 seconds it sets the time scale to 2.
 */
using UnityEngine;
using System.Collections;

public class credits : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		LevelManager.enemyTarget = gameObject;
		StartCoroutine("delayTime");
	
	}
	
	void OnCollisionEnter(Collision otherObject)
	{
		
		if (otherObject.gameObject.tag == "enemy"){
			AudioManager.instance.playSphereBounceHeavySound();
		}
	}
	
	IEnumerator delayTime(){
		yield return new WaitForSeconds(0.1f);
		Time.timeScale = 2.0f;
	}
		
	void OnTouchStart(){
	}
	
	void OnTouchEnd(){
	}

	void OnTouchDrag(){
	}		

}
