using UnityEngine;
using System.Collections;

public class explosion : MonoBehaviour {
	
	private Vector2[] uvs1;
	private Vector2[] defaultUVs1;
	private Mesh mesh1;
	private float delay = 0.033f;
	/// <summary>
	/// UV step used by splode, which shifts the UVs by 0 to 2 steps across and 0 to -2 steps down.
	/// </summary>
	private float OFFSET = 0.3330078f;
		
	private Vector3 cameraVector = new Vector3(0f, 1.2f, -3f);

	// Use this for initialization	
	void Start () {
		MeshFilter mf1 = (MeshFilter)gameObject.GetComponent(typeof(MeshFilter));
		mesh1 = mf1.mesh;
		uvs1 = mesh1.uv;
		 
		// Keeps the mesh's original UVs so each ShiftMesh call offsets from them instead of adding
		// to the previous shift.
		defaultUVs1 = new Vector2[uvs1.Length];
		for (int i=0; i < uvs1.Length; i++) {
			defaultUVs1[i] = new Vector2(uvs1[i].x, uvs1[i].y);
		}
	}
	
	/// <summary>
	/// Start must already have run, since ShiftMesh and splode rely on mesh1, uvs1 and defaultUVs1
	/// being set there.
	/// </summary>
	public void startSplode () {
		transform.LookAt(cameraVector);
		StartCoroutine(splode());
	}
	
	private void ShiftMesh (float xOffset, float yOffset) {
		for (int i=0; i < uvs1.Length; i++) {
			// Resetting from the defaults makes offsets absolute: ShiftMesh(2*OFFSET, 0) after
			// ShiftMesh(1*OFFSET, 0) gives 2*OFFSET, not 3*OFFSET.
			uvs1[i] = new Vector2(defaultUVs1[i].x, defaultUVs1[i].y);
			uvs1[i] = new Vector2(uvs1[i].x + xOffset, uvs1[i].y + yOffset);
		}
		// Assigning the array back is what updates the mesh, because Mesh.uv returns a copy.
		mesh1.uv = uvs1;
	}
	
	IEnumerator splode() {
			
		ParticleEmitter particleEmit = GetComponentInChildren<ParticleEmitter>();
		particleEmit.emit = true;

		// Eight frames follow, each after delay seconds: three steps across a row, then the next
		// row down; the first frame is the unshifted UVs.
		yield return new WaitForSeconds(delay);
		ShiftMesh(1 * OFFSET, 0 * OFFSET);
		
		yield return new WaitForSeconds(delay);
		ShiftMesh(2 * OFFSET, 0 * OFFSET);
		
		yield return new WaitForSeconds(delay);
		ShiftMesh(0 * OFFSET, -1 * OFFSET);
		
		yield return new WaitForSeconds(delay);
		ShiftMesh(1 * OFFSET, -1 * OFFSET);
		
		yield return new WaitForSeconds(delay);
		ShiftMesh(2 * OFFSET, -1 * OFFSET);
		
		yield return new WaitForSeconds(delay);
		ShiftMesh(0 * OFFSET, -2 * OFFSET);
		
		yield return new WaitForSeconds(delay);
		ShiftMesh(1 * OFFSET, -2 * OFFSET);
		
		yield return new WaitForSeconds(delay);
		ShiftMesh(2 * OFFSET, -2 * OFFSET);
		
		yield return new WaitForSeconds(delay);
		// The UVs are not reset here, so a later startSplode shows the last frame until its first
		// ShiftMesh.
		transform.position = new Vector3(0, 500, -500);
		particleEmit.emit = false;
	}
}
