/*
 * Raises and lowers a shield that destroys light spheres and is itself destroyed by heavy ones.
 * Update moves it while shieldDir is 1 (up) or -1 (down). On reaching a limit it sets shieldDir to
 * 0, which idles Update, and starts a coroutine that waits 3 to 10 seconds before reversing.
 */
using UnityEngine;
using System.Collections;

public class mazeShield1 : MonoBehaviour 
{

	
	private Vector3 downPos;
	private float newY;
	/// <summary>
	/// Starts at 1, so the shield begins rising as soon as the scene runs.
	/// </summary>
	private int shieldDir = 1;
	private float liftRate = 2.0f;
	private float liftMax = 2.2f;
	
	// Use this for initialization
	void Start () 
	{
		downPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(shieldDir == 1)
		{
			newY = transform.position.y + (liftRate*Time.deltaTime);
			// At liftRate 2 and liftMax 2.2, a full rise from the rest position takes 1.1 seconds.
			// The clamp keeps a long frame from carrying the shield past the top.
			if(newY >= downPos.y+liftMax)
			{
				newY = downPos.y+liftMax;
				shieldDir = 0;
				StartCoroutine(goDown());
			}
			transform.position = new Vector3(transform.position.x,newY,transform.position.z);
		}
		else if(shieldDir == -1)
		{
			newY = transform.position.y - (liftRate*Time.deltaTime);
			if(newY <= downPos.y)
			{
				newY = downPos.y;
				shieldDir = 0;
				StartCoroutine(goUp());
			}
			transform.position = new Vector3(transform.position.x,newY,transform.position.z);
		}
	


	}

	//COLLISION

	void OnTriggerEnter(Collider otherObject)
	{
		if(otherObject.tag == "playerSphere" || otherObject.tag == "decoy")
		{
			
			playerSphere PS = (playerSphere)  otherObject.gameObject.GetComponent ("playerSphere");
			
			// A heavy sphere breaks the shield; any other sphere or decoy is the one exploded and
			// removed.
			if(PS.playerType == playerSphere.PlayerType.heavy)
			{
				AudioManager.instance.playCubeExplosionSound();
				
				Destroy(gameObject);
			}
			else
			{
				GameObject otherSphere = otherObject.gameObject;
				SplosionManager.spawnSplosion(otherSphere.transform.position, 1f);
				
				
				AudioManager.instance.playCubeExplosionSound();
				Destroy(otherSphere);
			}
		}
	}



	IEnumerator goDown()
	{
		
		float ranDown = Random.Range(3.0f, 10.0f);
		yield return new WaitForSeconds(ranDown);
		shieldDir = -1;
		
	}
	
	IEnumerator goUp()
	{
		float ranUp = Random.Range(3.0f, 10.0f);
		yield return new WaitForSeconds(ranUp);
		shieldDir = 1;
		
	}
	
	void OnDrawGizmos()
	{
		
		Gizmos.color = Color.red;
		Gizmos.DrawWireCube(transform.position,new Vector3(3.0f,2.0f, 0.2f));
	}


}
