/*
 * Runs a three-step sequence driven by the shared LevelManager.boomPreplay value. With 0 it
 * shrinks to 0.1 scale, moves to a fixed spot and sets 1. With 1 it sets 2 and destroys itself.
 * With 2 it calls Splode, which pushes up to eight children away from a point near the object,
 * detaches them and destroys the parent.
 */
using UnityEngine;

public class boomBreak : MonoBehaviour 
{
	/// <summary>
	/// The array holds eight slots; unfilled slots stay null and Splode skips them.
	/// </summary>
	private GameObject[] subCubes = new GameObject[8];
	private int i;
	float physicsMultiplier = .5f;
	Vector3 explosionPoint;
	public bool isDecoy;
	float explosionPointX;
	
	// Use this for initialization
	void Start() {
		foreach(Transform subSphere in transform)
		{
			subCubes[i] = subSphere.gameObject;
			i += 1;
		} // foreach
	}
	
	void Update()
	{
		if (LevelManager.boomPreplay == 2)
		{
			Splode();
		}
		else if (LevelManager.boomPreplay == 1)
		{
			LevelManager.boomPreplay = 2;
			Destroy (this.transform.gameObject);
		}
		else
		{
			this.transform.localScale = new Vector3(.1f, .1f, .1f);
			this.transform.position = new Vector3(0, -.25f, -.35f);
			LevelManager.boomPreplay = 1;
		}
	}
	
	
	void Splode()
	{
		
		foreach (GameObject subCube in subCubes)
		{
		
			// The x offset is -0.08 times the x position, clamped to ±0.8: x 5 gives -0.4, and x
			// 20 gives -1.6, which clamps to -0.8.
			explosionPointX = (transform.position.x*-.08f);
			if (explosionPointX > .8f)
			{
				explosionPointX = .8f;
			}
			else if (explosionPointX < -.8f)
			{
				explosionPointX = -.8f;
			}
		
			// Decoys explode from their own centre, and others from a point offset down and back
			// by 0.8.
			if(isDecoy)
			{
				explosionPoint = new Vector3(transform.position.x, transform.position.y, transform.position.z);
			}
			else
			{
				explosionPoint = new Vector3(transform.position.x+explosionPointX, transform.position.y-.8f, transform.position.z-.8f);
			}
		
			if (subCube != null)
			{
				subCube.rigidbody.AddExplosionForce(physicsMultiplier*500,explosionPoint, 10, .2f);
				subCube.transform.parent = null;
			}
		}

		
		// Now delete the parent
		Destroy (transform.gameObject);
	}
}
