/*
 * Breaks a composite cube apart as soon as it starts. It collects every child and pushes each with
 * an explosion force from hittingGO's position. It then detaches them, marks enemy children as
 * sploding, freezes children when isIced is set, and destroys the now empty parent.
 */
using UnityEngine;

public class bigCube : MonoBehaviour
{
	private GameObject[] subCubes;
	private int i;
	/// <summary>
	/// hittingGO must be set before Start, since Splode runs immediately and reads its position.
	/// </summary>
	public GameObject hittingGO;
	public float explosionForce = 4000;
	public float explosionRadius = 5;
	public float explosionUpBoost = 3;
	/// <summary>
	/// Halves the configured force, so the default 4000 applies 2000.
	/// </summary>
	float physicsMultiplier = .5f;
	
	public bool isIced;
	
	void Start () 
	{
		subCubes = new GameObject[this.transform.childCount];
	 
		// Determine Cubes
		foreach(Transform subCube in transform)
		{
			subCubes[i] = subCube.gameObject;
			i += 1;
		} // foreach
		
		Splode();
	}
	
	void Splode()
	{
		foreach (GameObject subCube in subCubes)
		{
			subCube.rigidbody.AddExplosionForce(explosionForce*physicsMultiplier,hittingGO.transform.position,explosionRadius,explosionUpBoost);
			// Detaching first keeps the pieces alive, because destroying the parent also destroys
			// its children.
			subCube.transform.parent = null;
			
			if (subCube.tag == "enemy")
			{
				cubeEnemy cE = (cubeEnemy)subCube.gameObject.GetComponent("cubeEnemy");
				cE.cubeState = cubeEnemy.CubeState.sploding;
				
				if (isIced)
				{
					cE.iceCube(true);
				}
			}
			else
			{
				cubeEnemyMini cEM = (cubeEnemyMini)subCube.gameObject.GetComponent("cubeEnemyMini");
				if (isIced)
				{
					cEM.iceCube(true);
				}
			}
		}
		
		// Now delete the parent
		Destroy (gameObject);
	}
}
