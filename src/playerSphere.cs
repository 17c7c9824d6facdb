/*
 * Drives a launched sphere whose behaviour depends on playerType. While lifting, it follows the
 * lifter. On collision, each type plays a sound and may spawn break or explosion prefabs, set the
 * enemy target or leave an ice patch before DestroySphere removes it. startFade and Fade end
 * spheres that linger, and gap triggers hide or show the shadow child. Only boom spheres look up
 * the bulletTime and boomBulletTime components, so the boom paths and boomSphere rely on that
 * setup.
 */
using UnityEngine;
using System.Collections;

public class playerSphere : MonoBehaviour 
{
	
	public enum SphereState {lifting,readyToLaunch,launched,idle,title};
	public SphereState sphereState;
	
	public enum PlayerType {normal, boom,heavy,homing,ice, decoy,boomMini, noDamage};
	public PlayerType playerType;
	private playerSphere PS;
	
	private GameObject lifter;
	
	
	private GameObject bulletTimeManagerGO;
	private bulletTime BT;
	private GameObject bulletTimeZone;
	private boomBulletTime BBT;
	
	public GameObject boomBreak;
	public GameObject sphereExplosion;
	public GameObject homingBreak;
	public GameObject heavyBreak;
	public GameObject decoyBreak;
	
	public GameObject icePatch;
	public GameObject particleIcedPrefab;

	void Start () 
	{
		
		
		if (playerType == PlayerType.noDamage) 
		{
			// A noDamage sphere becomes boomMini after 0.1 seconds. Until then no collision branch
			// matches it.
			StartCoroutine(delayDamage());
		}
		else if(playerType == PlayerType.boom)
		{
			bulletTimeManagerGO = GameObject.FindGameObjectWithTag ("bulletTimeManager"); 
			BT = (bulletTime) bulletTimeManagerGO.GetComponent ("bulletTime");
			
			bulletTimeZone = transform.Find ("bulletTimeZone").gameObject;
			
			BBT = (boomBulletTime)  bulletTimeZone.GetComponent ("boomBulletTime");
		}
		
		
		
		// Looked up for every type; Update reads it only while the state is lifting.
		lifter = GameObject.FindGameObjectWithTag ("lifter");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	
		
		if(sphereState == SphereState.lifting && playerType != PlayerType.heavy)
		{
			// Holds the sphere 0.95 below the lifter. Heavy spheres are left out and move on their
			// own.
			transform.position = new Vector3(lifter.transform.position.x,lifter.transform.position.y - .95f,lifter.transform.position.z);
		}	
		
	
	}
	
	// COLLISIONS
	void OnCollisionEnter(Collision otherObject)
	{
		if(playerType == PlayerType.normal)
		{
			if(otherObject.gameObject.tag == "enemy")
			{
				AudioManager.instance.playCubeExplosionSound();
	
				DestroySphere(1.0f);
			}
			if(otherObject.gameObject.tag == "floor")
			{
				
				AudioManager.instance.playSphereBounceSound();
			}
		}
		else if (playerType == PlayerType.boom)
		{
			if(otherObject.gameObject.tag == "enemy" || otherObject.gameObject.tag == "floor")
			{
				// When the zone's collisionCount is 5 or more, bulletTimeStep is set to 1. These
				// steps match boomSphere.
				if(BBT.collisionCount >= 5)
				{
					BT.bulletTimeStep = 1;
				}
				
				AudioManager.instance.playBoomExplosionSound();
				
				
				Vector3 currentPos = new Vector3(transform.position.x,transform.position.y + .2f,transform.position.z);
				GameObject breakClone = (GameObject) Instantiate(boomBreak, currentPos, Quaternion.identity);
				breakClone.transform.rotation = transform.rotation;
				Instantiate(sphereExplosion, currentPos, Quaternion.identity);
				
				
				
				
				DestroySphere(1.0f);
			}
		}
		else if (playerType == PlayerType.boomMini)
		{
			if(otherObject.gameObject.tag == "enemy")
			{
				DestroySphere(1.0f);
			}
			else if(otherObject.gameObject.tag == "floor")
			{
				
				// A boomMini landing on the floor is not destroyed at once but fades after 2
				// seconds.
				StartCoroutine(Fade(2.0f));
			}
		}
		else if (playerType == PlayerType.homing)
		{
			if(otherObject.gameObject.tag == "enemy" || otherObject.gameObject.tag == "floor")
			{
				AudioManager.instance.playCubeExplosionSound();
				
				Vector3 currentPos = new Vector3(transform.position.x,transform.position.y + .2f,transform.position.z);
				GameObject breakClone = (GameObject) Instantiate(homingBreak, currentPos, Quaternion.identity);
				breakClone.transform.rotation = transform.rotation;
				
				DestroySphere(1.0f);
			}
		}
		else if (playerType == PlayerType.ice)
		{
			if(otherObject.gameObject.tag == "floor")
			{
				AudioManager.instance.playIceStartSound();
	
				// The patch is placed at a fixed height just above the floor, under the sphere's x
				// and z.
				Vector3 currentPos = new Vector3(transform.position.x,.003f,transform.position.z);
				GameObject iceClone = (GameObject) Instantiate(icePatch, currentPos, Quaternion.identity);
				iceClone.transform.eulerAngles = new Vector3(270,176.3926f,0);
				DestroySphere(1.0f);
			}
		}
		
		else if (playerType == PlayerType.heavy)
		{
			// Heavy spheres survive impacts and only play a bounce sound on the floor or on layer
			// 9. Fade removes them later.
			if(otherObject.gameObject.tag == "floor" || otherObject.gameObject.layer == 9)
			{
				AudioManager.instance.playSphereBounceHeavySound();
				
			}
		}
		
		else if (playerType == PlayerType.decoy)
		{
			if(otherObject.gameObject.tag == "floor")
			{
				AudioManager.instance.playSphereBounceSound();
				// The landed decoy becomes the enemies' target; hitting an enemy hands the target
				// back to the camera parent.
				LevelManager.enemyTarget = gameObject;
				AudioManager.instance.playDecoyHeartSound();
			}
			if(otherObject.gameObject.tag == "enemy")
			{
				Vector3 currentPos = new Vector3(transform.position.x,transform.position.y + .2f,transform.position.z);
				GameObject breakClone = (GameObject) Instantiate(decoyBreak, currentPos, Quaternion.identity);
				breakClone.transform.rotation = transform.rotation;
				LevelManager.enemyTarget = GameObject.FindGameObjectWithTag("mainCameraParent");
				
				DestroySphere(1.0f);
			}
		}
	}
	
	void OnTriggerStay(Collider otherObject)
	{
		if(otherObject.gameObject.tag == "gap" && playerType != PlayerType.boomMini && playerType != PlayerType.noDamage)
		{
			
			
			GameObject shadowSphere = transform.Find ("shadowSphere").gameObject;
			shadowSphere.renderer.enabled = false;
			
		}
		
	}
	
	void OnTriggerExit(Collider otherObject)
	{
		// The layer check stops a faded sphere, already moved to layer 10, from showing its shadow
		// again.
		if(otherObject.gameObject.tag == "gap" && playerType != PlayerType.boomMini && playerType != PlayerType.noDamage && gameObject.layer != 10)
		{
			
			
			GameObject shadowSphere = transform.Find ("shadowSphere").gameObject;
			shadowSphere.renderer.enabled = true;
			
		}
		
	}
	
	// FUNCTIONS
	
	public void startFade()
	{
		// Only normal, boom and heavy spheres get a timed end; other types start no fade here.
		if(playerType == PlayerType.normal)
		{
			StartCoroutine(Fade(10.0f));
		}
		else if(playerType == PlayerType.boom)
		{
			
			StartCoroutine(Fade(10.0f));
		}
		
		else if(playerType == PlayerType.heavy)
		{
			StartCoroutine(Fade(15.0f));
			
			
		}
		
	}
	
	IEnumerator Fade(float lifeSpan)
	{
		// Heavy spheres explode with a break prefab after lifeSpan; the others lose collision and
		// vanish.
		if(playerType == PlayerType.heavy)
		{
			yield return new WaitForSeconds(lifeSpan);
			
			Vector3 currentPos = new Vector3(transform.position.x,transform.position.y + .2f,transform.position.z);
			AudioManager.instance.playBoomExplosionSound();
			GameObject breakClone = (GameObject) Instantiate(heavyBreak, currentPos, Quaternion.identity);
			breakClone.transform.rotation = transform.rotation;
			
			DestroySphere(1.0f);
			
		}
		else
		{
			yield return new WaitForSeconds(lifeSpan);
			
			
			// Layer 10, together with ignoring collisions between layers 9 and 10, lets the sphere
			// pass through layer 9 objects for its last 3 seconds before removal.
			gameObject.layer = 10;
			
			Physics.IgnoreLayerCollision (9, 10);
			
			if(playerType == PlayerType.normal)
			{
				GameObject shadowSphere = transform.Find ("shadowSphere").gameObject;
				shadowSphere.renderer.enabled = false;
			}
			
			yield return new WaitForSeconds(3.0f);
			
			Destroy(gameObject);
		}
		
	}
	
	IEnumerator delayDamage()
	{
		yield return new WaitForSeconds(.1f);
		

		   	playerType = PlayerType.boomMini;
	}
	
	
	
	
	
	private void DestroySphere(float splodeScale)
	{
		
		// Ice leaves its own particle prefab. Boom spawns nothing here because its caller already
		// created the explosion. The rest get a splosion at splodeScale.
		if(playerType == PlayerType.ice)
		{
			Instantiate(particleIcedPrefab, transform.position, Quaternion.identity);
			
		}
		else if(playerType == PlayerType.boom){
			
		}
		
		else
		{
			SplosionManager.spawnSplosion(transform.position, splodeScale);
		}
		
		Destroy(gameObject);
	}
	
	public void boomSphere()
	{
		
		// Needs BT and BBT from Start, so it works only on a boom sphere.
		if(BBT.collisionCount >= 5)
		{
			BT.bulletTimeStep = 1;
		}
		
		AudioManager.instance.playBoomExplosionSound();
		
		
		Vector3 currentPos = new Vector3(transform.position.x,transform.position.y + .2f,transform.position.z);
		GameObject breakClone = (GameObject) Instantiate(boomBreak, currentPos, Quaternion.identity);
		breakClone.transform.rotation = transform.rotation;
		Instantiate(sphereExplosion, currentPos, Quaternion.identity);
		
		DestroySphere(1.0f);
	}
	
}
