/*
 * When this object hits something tagged titleLogo it plays the giant cube sound with 0.6. A
 * coroutine then repeats it with 0.4 and 0.2 at 0.4-second gaps, giving a fading echo.
 */
using UnityEngine;
using System.Collections;

public class logoTitle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}	
	
	void OnCollisionEnter(Collision otherObject)
	{
		
		if (otherObject.gameObject.tag == "titleLogo"){
			
			AudioManager.instance.playCubeGiantSound(0.6f, false);
			StartCoroutine(soundEcho());
		
		} 
	}
	
	IEnumerator soundEcho(){
		yield return new WaitForSeconds(0.4f);
		AudioManager.instance.playCubeGiantSound(0.4f, false);
		yield return new WaitForSeconds(0.4f);
		AudioManager.instance.playCubeGiantSound(0.2f, false);
	}
}
