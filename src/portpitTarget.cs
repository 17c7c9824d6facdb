/*
 * Marks a teleport exit point and draws its blue outline in the editor.
 */
using UnityEngine;

public class portpitTarget : MonoBehaviour 
{

	void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		Gizmos.DrawWireCube(transform.position, new Vector3(5.0f,1f,5.0f));
	}

}
