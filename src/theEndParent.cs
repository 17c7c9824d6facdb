/*
 * At start, moves every object tagged playerSphere to layer 10 and turns off collisions between
 * layers 9 and 10.
 */
using UnityEngine;

public class theEndParent : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
		GameObject[] spheres = GameObject.FindGameObjectsWithTag("playerSphere");
		foreach(GameObject sphere in spheres){
			sphere.layer = 10; //ball
			Physics.IgnoreLayerCollision(9,10);		
		}
		
	}
	

}
