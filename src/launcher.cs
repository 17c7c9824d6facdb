/*
 * Holds an enemy cube above the launcher and then throws it back out after a random delay.
 * loadLauncher marks the launcher busy with state 1 and runs Launch. Launch hides the cube's
 * shadow, stops the cube and places it 2.2 up and 1.2 forward, then waits 2 to 6 s. It then
 * applies a velocity change and torque, shows the shadow again, moves the cube to layer 0 and sets
 * it moving. After another 2 to 6 s the launcher state goes back to 0.
 */
using UnityEngine;
using System.Collections;

public class launcher : MonoBehaviour {

	public GameObject poofParticle;
	public int launcherState = 0; // 0 = off; 1 = on

	private GameObject shadowCube;

	void Start () {
	
	}
	
	void Update () {
	}

	public void loadLauncher(GameObject go) {

		launcherState =1;

		StartCoroutine(Launch(go));
	}

	IEnumerator Launch(GameObject go) {

		cubeEnemy CE = (cubeEnemy)go.GetComponent("cubeEnemy");

		Vector3 launchPos = new Vector3(transform.position.x, transform.position.y + 2.2f, transform.position.z + 1.2f);

		// The shadow child's name depends on the cube size; sizes not listed here look up no
		// child.
		if (CE.cubeSize == cubeEnemy.CubeSize.large) {

			shadowCube = go.transform.Find("shadowLarge").gameObject;
			shadowCube.renderer.enabled = false;

		} else if (CE.cubeSize == cubeEnemy.CubeSize.small || CE.cubeSize == cubeEnemy.CubeSize.shielder || CE.cubeSize == cubeEnemy.CubeSize.fire) {

			shadowCube = go.transform.Find("shadowCube").gameObject;
			shadowCube.renderer.enabled = false;
		}

		CE.cubeState = cubeEnemy.CubeState.still;

		go.transform.rotation = Quaternion.identity;
		go.transform.position = launchPos;

		float ranWait = Random.Range(2f, 6f);
		yield return new WaitForSeconds(ranWait);

		float ranX = Random.Range(-1f, 1f);

		Vector3 launchVect = new Vector3(ranX, 0f, -1f);

		// For example ranX 0.5 gives a velocity change of (75, 187.5, -150): up and toward
		// negative z.
		Vector3 jumpVector = new Vector3(launchVect.x, 1.25f, launchVect.z) * 150;

		go.rigidbody.AddForce(jumpVector, ForceMode.VelocityChange);

		Vector3 torqueVector = new Vector3(launchVect.x, 1.25f, launchVect.z) * 10;

		go.rigidbody.AddTorque(torqueVector);

		shadowCube.renderer.enabled = true;

		go.layer = 0;

		CE.cubeState = cubeEnemy.CubeState.move;

		ranWait = Random.Range(2f, 6f);

		yield return new WaitForSeconds(ranWait);

		launcherState = 0;

	}
}
