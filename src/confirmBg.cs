/*
 * Start and all three touch handlers are empty, so receiving them does nothing.
 */
using UnityEngine;

public class confirmBg : MonoBehaviour {
	void Start () {
	
	}
	
	void OnTouchStart() {
		
	}
	
	void OnTouchEnd() {
		
	}
	void OnTouchDrag() {
		
	}
}
