/*
 * Holds seven meteor pieces still, then after awakenDelay moves the group to a random spot and
 * lets the pieces fall. A second later it switches each piece to its move state and removes the
 * parent.
 */
using UnityEngine;
using System.Collections;

public class meteor : MonoBehaviour 
{
	public float awakenDelay = 2;
	private GameObject[] meteorBits = new GameObject[7];
	private int i;
	// Use this for initialization
	void Start () 
	{
		// Children fill meteorBits in hierarchy order with gravity off; the loops below visit
		// exactly seven entries.
		foreach (Transform child in transform) {
			meteorBits[i] = child.gameObject;
			meteorBits[i].rigidbody.useGravity = false;
			i++;
		}

	
		StartCoroutine(awakenMeteor());
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	IEnumerator awakenMeteor() 
	{
		yield return new WaitForSeconds(awakenDelay);

		float ranX = Random.Range(-45.0f,45.0f);
		float ranZ = Random.Range(15.0f,45.0f);

		transform.position = new Vector3(ranX,transform.position.y,ranZ);

		for (int i = 0; i < 7; i++) 
		{
			meteorBits[i].rigidbody.useGravity = true;
		}


		yield return new WaitForSeconds(1);

		for (int i = 0; i < 7; i++) 
		{
			cubeEnemy CE =  (cubeEnemy) meteorBits[i].GetComponent ("cubeEnemy");
			CE.cubeState = cubeEnemy.CubeState.move;
			meteorBits[i].layer = 0;
			// Detaching each piece first keeps it alive when the parent is destroyed below.
			meteorBits[i].transform.parent = null;
		}
		Destroy (gameObject);


	}
}
