/*
 * Spawns up to five copies of the boom1 prefab in a repeating 25-second cycle. Each copy appears
 * at a random point within 5 units of this object on every axis. Time is measured with
 * Time.fixedTime from the start of the current cycle. A new cycle begins once the 25-second step
 * runs, and a clone slot is filled again only if its previous object has been destroyed.
 */
using UnityEngine;

public class ParticlePopper : MonoBehaviour {
	
	public GameObject boom1;
	public GameObject boom2;
	public GameObject boom3;
	public GameObject boom4;
	public GameObject boom5;
	
	private float startTime;

	private GameObject clone1;
	private GameObject clone2;
	private GameObject clone3;
	private GameObject clone4;
	private GameObject clone5;
	

	// Use this for initialization
	void Start () {
		startTime = Time.fixedTime;
	}
	
	// Update is called once per frame
	void Update () {


		// The checks are cumulative thresholds, not separate windows, so after 10 seconds both the
		// 5s and 10s blocks run every frame. A new random position is rolled each frame even when
		// nothing is spawned.
		if( (Time.fixedTime - startTime) >= 5.0f ){
			float addX = Random.Range( -5.0f, 5.0f );
			float addY = Random.Range( -5.0f, 5.0f );
			float addZ = Random.Range( -5.0f, 5.0f );

			Vector3 spawnPos = new Vector3( transform.position.x+addX, transform.position.y+addY, transform.position.z+addZ );			
			// Unity's object-to-bool check is false for a destroyed object, so each slot spawns
			// again only after its previous clone is gone. It spawns at most once per cycle.
			if( !clone1 ){
				clone1 = (GameObject)Instantiate( boom1, spawnPos, Quaternion.identity );
			}
		}
		if( (Time.fixedTime - startTime) >= 10.0f ){
			float addX = Random.Range( -5.0f, 5.0f );
			float addY = Random.Range( -5.0f, 5.0f );
			float addZ = Random.Range( -5.0f, 5.0f );

			Vector3 spawnPos = new Vector3( transform.position.x+addX, transform.position.y+addY, transform.position.z+addZ );			
			if( !clone2 ){
				clone2 = (GameObject)Instantiate( boom1, spawnPos, Quaternion.identity );
			}

		}if( (Time.fixedTime - startTime) >= 15.0f ){
			float addX = Random.Range( -5.0f, 5.0f );
			float addY = Random.Range( -5.0f, 5.0f );
			float addZ = Random.Range( -5.0f, 5.0f );

			Vector3 spawnPos = new Vector3( transform.position.x+addX, transform.position.y+addY, transform.position.z+addZ );			
			if( !clone3 ){
				clone3 = (GameObject)Instantiate( boom1, spawnPos, Quaternion.identity );
			}

			
		}if( (Time.fixedTime - startTime) >= 20.0f ){
			float addX = Random.Range( -5.0f, 5.0f );
			float addY = Random.Range( -5.0f, 5.0f );
			float addZ = Random.Range( -5.0f, 5.0f );

			Vector3 spawnPos = new Vector3( transform.position.x+addX, transform.position.y+addY, transform.position.z+addZ );			
			if( !clone4 ){
				clone4 = (GameObject)Instantiate( boom1, spawnPos, Quaternion.identity );
			}

		}if( (Time.fixedTime - startTime) >= 25.0f ){
			float addX = Random.Range( -5.0f, 5.0f );
			float addY = Random.Range( -5.0f, 5.0f );
			float addZ = Random.Range( -5.0f, 5.0f );

			Vector3 spawnPos = new Vector3( transform.position.x+addX, transform.position.y+addY, transform.position.z+addZ );			
			if( !clone5 ){
				clone5 = (GameObject)Instantiate( boom1, spawnPos, Quaternion.identity );
			}
			
			// Resetting the start time at 25 seconds starts the next cycle. All thresholds then
			// count from zero again.
			startTime = Time.fixedTime;
		}




	}
}
