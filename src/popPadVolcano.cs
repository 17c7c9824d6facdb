/*
 * A fixed launch pad that gives the same push as the switching pad, with power and lift set per
 * instance.
 */
using UnityEngine;

public class popPadVolcano : MonoBehaviour 
{
	public float popPower = 250;	
	public float poplift = 1.25f;


	void OnTriggerEnter(Collider otherObject)
	{
		if(otherObject.tag == "enemy")
		{
			cubeEnemy CE = (cubeEnemy)  otherObject.gameObject.GetComponent ("cubeEnemy");
			if(!CE.isBouncing)
			{
				// With the default values, a pad facing (0,0,1) gives (0, 312.5, 250); raising
				// poplift makes the launch steeper.
				Vector3 normal = new Vector3(transform.forward.x,poplift,transform.forward.z) * popPower;
				otherObject.rigidbody.AddForce(normal, ForceMode.Acceleration);
				
				
				
				Vector3 spin = new Vector3(-10, transform.forward.y * -10, transform.forward.y * -10);
				otherObject.rigidbody.AddTorque(spin);
				CE.bounce();
				
			}
			
		}
		
		
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Vector3 direction = transform.TransformDirection(Vector3.forward) * 3;
		Gizmos.DrawRay(transform.position, direction);
		Gizmos.DrawWireSphere(transform.position, .2f);
		
		Gizmos.color = Color.yellow;
		
		
		Gizmos.DrawWireCube(transform.position, new Vector3(2.0f,2.0f,2.0f));
	}


}
