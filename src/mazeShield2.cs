/*
 * A fixed barrier with the same contact rule as the moving shield: a heavy sphere destroys the
 * barrier, while any other sphere or decoy is exploded and removed. The gizmo outlines its 3 by 2
 * face in the editor.
 */
using UnityEngine;

public class mazeShield2 : MonoBehaviour 
{

	//COLLISION

	void OnTriggerEnter(Collider otherObject)
	{
		if(otherObject.tag == "playerSphere" || otherObject.tag == "decoy")
		{
			
			playerSphere PS = (playerSphere) otherObject.gameObject.GetComponent ("playerSphere");
			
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



	void OnDrawGizmos()
	{
		
		Gizmos.color = Color.red;
		Gizmos.DrawWireCube(transform.position,new Vector3(3.0f,2.0f, 0.2f));
	}
}
