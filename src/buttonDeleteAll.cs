/*
 * Reset button: plays its press animation, then on release wipes every PlayerPrefs key and reloads
 * so the in-memory state matches an empty save.
 */
using UnityEngine;

public class buttonDeleteAll : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTouchStart(){
		animation.Play();
	}
	
	void OnTouchEnd(){
		AudioManager.instance.playButtonSound();
		PlayerPrefs.DeleteAll();
		GameManager.instance.LoadGame();
	}

	void OnTouchDrag(){
	}		
	
}
