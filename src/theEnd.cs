/*
 * Plays a loud impact sound when anything except an object named "pusher" hits this object, then
 * repeats it twice at 0.4 second gaps with falling values 0.6, 0.4 and 0.2.
 */
using UnityEngine;
using System.Collections;

public class theEnd : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter (Collision otherObject) {
		
		if(otherObject.gameObject.name != "pusher"){
		AudioManager.instance.playCubeGiantSound(0.6f,false);
		// Each hit starts its own coroutine, so fast repeated hits overlap their echoes.
		StartCoroutine( soundEcho());
		}
	}
	
	IEnumerator soundEcho(){
		yield return new WaitForSeconds(0.4f);
		AudioManager.instance.playCubeGiantSound(0.4f,false);
		yield return new WaitForSeconds(0.4f);
		AudioManager.instance.playCubeGiantSound(0.2f,false);
	}

}
