/*
 * Teleports enemies, spheres and decoys that enter to the matching target, keeping their offset
 * from this pit.
 */
using UnityEngine;

public class portpitIn : MonoBehaviour 
{
	public string targetNumber;
	private GameObject targetGO;


	
	// Use this for initialization
	void Start ()
	{
	
		// A targetNumber of "3" finds the object named portpitTarget3.
		targetGO = GameObject.Find ("portpitTarget" + targetNumber);

	}

	void OnTriggerEnter(Collider otherObject)
	{
	
		if(otherObject.tag == "enemy" || otherObject.tag == "playerSphere" || otherObject.tag == "decoy")
		{
			
			Vector3 delta = otherObject.transform.position - transform.position;
			// An object entering 1 unit east of the pit's center lands 1 unit east of the target's
			// center.
			otherObject.transform.position = targetGO.transform.position + delta;
			
		}

		
	}
	
	
	
	void OnDrawGizmos()
	{
		
		Gizmos.color = Color.red;
		Gizmos.DrawWireCube(transform.position, new Vector3(5.0f,1f,5.0f));
	}

}
