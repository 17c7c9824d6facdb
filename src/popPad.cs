/*
 * A launch pad that flings enemy cubes and reshuffles itself. At Start and then every 5 seconds of
 * fixed time, switchPads picks a random height and heading. OnTriggerEnter pushes any enemy that
 * is not already bouncing along the pad's forward direction and upward, then calls its bounce
 * method.
 */
using UnityEngine;

public class popPad : MonoBehaviour 
{
	private float trackTime;
	private float popPower = 250;
	private float padDown = 1.3f;
	private float padUp = 2.07f;

	
	// Use this for initialization
	void Start () 
	{
		trackTime = Time.fixedTime;
		switchPads();

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Time.fixedTime - trackTime > 5)
		{
			switchPads();
			trackTime = Time.fixedTime;
		}


	}

	void OnTriggerEnter(Collider otherObject)
	{
		if(otherObject.tag == "enemy")
		{
			cubeEnemy CE = (cubeEnemy)  otherObject.gameObject.GetComponent ("cubeEnemy");
			if(!CE.isBouncing)
			{
				// The force is the forward vector with y replaced by 1.25, scaled by popPower.
				// Facing (0,0,1), it gives (0, 312.5, 250), applied as acceleration so the cube's
				// mass does not change the result.
				Vector3 normal = new Vector3(transform.forward.x,1.25f,transform.forward.z) * popPower;
				otherObject.rigidbody.AddForce(normal, ForceMode.Acceleration);
				
				
				
				// For a level pad forward.y is 0, so the torque reduces to (-10, 0, 0).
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
		
		
		Gizmos.DrawWireCube(transform.position, new Vector3(5.0f,5.0f,5.0f));
	}

	private void switchPads()
	{
		// Random.Range on ints excludes the upper bound, giving 0 to 19. Values below 12, and 13,
		// lower the pad to padDown without turning it. Values 14 to 19 raise it to padUp and set
		// the listed yaw.
		int padAngle = Random.Range(0, 20);
		
		if(padAngle< 12)
		{
			transform.position = new Vector3(transform.position.x,padDown,transform.position.z);
		}
		else if(padAngle == 13)
		{
			transform.position = new Vector3(transform.position.x,padDown,transform.position.z);
		}
		else if(padAngle == 14)
		{
			transform.eulerAngles = new Vector3(0.0f,135,0.0f);
			transform.position = new Vector3(transform.position.x,padUp,transform.position.z);
		}
		else if(padAngle == 15)
		{
			transform.eulerAngles = new Vector3(0.0f,90,0.0f);
			transform.position = new Vector3(transform.position.x,padUp,transform.position.z);
		}
		else if(padAngle == 16)
		{
			transform.eulerAngles = new Vector3(0.0f,135,0.0f);
			transform.position = new Vector3(transform.position.x,padUp,transform.position.z);
		}
		else if(padAngle == 17)
		{
			transform.eulerAngles = new Vector3(0.0f,180,0.0f);
			transform.position = new Vector3(transform.position.x,padUp,transform.position.z);
		}
		else if(padAngle == 18)
		{
			transform.eulerAngles = new Vector3(0.0f,225,0.0f);
			transform.position = new Vector3(transform.position.x,padUp,transform.position.z);
		}
		else if(padAngle == 19)
		{
			transform.eulerAngles = new Vector3(0.0f,270,0.0f);
			transform.position = new Vector3(transform.position.x,padUp,transform.position.z);
		}
		else if(padAngle == 20)
		{
			transform.eulerAngles = new Vector3(0.0f,225,0.0f);
			transform.position = new Vector3(transform.position.x,padUp,transform.position.z);
		}
		
	}
}
