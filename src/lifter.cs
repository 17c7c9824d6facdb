/*
 * Moves the lift along y as liftDir directs: 1 rises at 3 per second to 1.3, and -1 falls at 6 per
 * second to -0.35. At either end it stops, sets liftDir to 0 and records LevelManager.liftPos. At
 * the top it also tells the flick pad the sphere is ready to launch.
 */
using UnityEngine;

public class lifter : MonoBehaviour {

	public int liftDir = 0;
	private float liftRate = 3;

	private float newY;

	private GameObject flickPad;

	void Start () {

		flickPad = GameObject.FindGameObjectWithTag("flickPad");
	}
	
	void Update () {
			
		if (liftDir == 1) {
			newY = transform.position.y + liftRate * Time.deltaTime;

			if (newY >= 1.3f) {
				newY = 1.3f;
				liftDir = 0;

				LevelManager.liftPos = 1;
				flickPad FP = (flickPad)flickPad.GetComponent("flickPad");

				FP.SetReadyToLaunch();
			}

			// x and z are forced to 0 on every moving frame.
			transform.position = new Vector3(0, newY, 0);			

		} else if (liftDir == -1) {
			newY = transform.position.y - liftRate *2 *Time.deltaTime;
		
			if (newY <= -0.35f) {
				newY = -0.35f;
				liftDir = 0;

				LevelManager.liftPos = -1;
			}

			transform.position = new Vector3(0, newY, 0);
		}
	}
}
