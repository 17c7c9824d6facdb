/*
 * Moves its object upward toward centerY plus cubeSize while drifting toward
 * LevelManager.enemyTarget, and deactivates it at that height. Touching a jump pad makes the
 * parent cube jump forward once.
 */
using UnityEngine;
using System.Collections;

public class pusher : MonoBehaviour 
{
	public float speed = 1;
	public float cubeSize = 1;
	private float topY;
	private GameObject enemyTarget;
	private Vector3 deltaVector;
	private Vector3 normalVector;

	public float centerY;
	private cubeEnemy CE;
	private int jumpCount;
							// Use this for initialization
	void Start () 
	{
		CE = (cubeEnemy) transform.parent.gameObject.GetComponent ("cubeEnemy");
		Physics.IgnoreLayerCollision (9, 10);

	}
	
	// Update is called once per frame
	void Update () 
	{


		if(jumpCount > 0)
		{
			CE.JumpForward();
			// With the count set to -100, extra jump pad hits during JumpDelay's 0.5 seconds
			// cannot raise it above 0, so one contact gives one jump. JumpDelay then resets it to
			// 0.
			jumpCount = -100;
			StartCoroutine("JumpDelay");
		}
		else
		{

		topY = centerY + cubeSize;
		
		enemyTarget = LevelManager.enemyTarget;

		
		deltaVector = enemyTarget.transform.position - transform.position;
		normalVector = deltaVector.normalized;

		// Horizontal drift toward the target is 0.45 of the climb rate.
		transform.Translate(new Vector3(normalVector.x * .45f,1,normalVector.z * .45f) * Time.deltaTime * speed);
		

		if(transform.position.y > topY)
		{
			gameObject.active = false;
		}
		}

	}

	//COLLISIONS
	
	void OnCollisionEnter(Collision otherObject)
	{
			if(otherObject.gameObject.tag == "jumpPad")
			{

				jumpCount++;
			}
	}

	IEnumerator JumpDelay()
	{
	
		yield return new WaitForSeconds(.5f);
		
		jumpCount = 0;
	}
	
}
