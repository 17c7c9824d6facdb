/*
 * Quits the application when a touch ends.
 */
using UnityEngine;

public class exitYes : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}

	void OnTouchStart(){
	}
	
	void OnTouchEnd(){
		Application.Quit();
	}

	void OnTouchDrag(){
	}
}
