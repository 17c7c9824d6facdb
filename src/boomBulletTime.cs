/*
 * Counts how many enemy-tagged colliders enter this trigger; the count only grows here.
 */
using UnityEngine;

public class boomBulletTime : MonoBehaviour 
{
	public int collisionCount;
	
	// Use this for initialization
	void Start() 
	{
		
	}
	
	void OnTriggerEnter(Collider otherObject)
	{
		if (otherObject.gameObject.tag == "enemy")
		{
			collisionCount = collisionCount + 1;
		}
	}
}
