/*
 * Slides the object back and forth along x between leftLimit and rightLimit at 2 units per second,
 * reversing at each limit and keeping y and z. shieldDir 1 moves right and -1 moves left; any
 * other value leaves it still.
 */
using UnityEngine;

public class mazeRow : MonoBehaviour {

	public float leftLimit;
	public float rightLimit;

	public int shieldDir = 1;
	private float moveRate = 2;

	private float newX;

	void Start () {

	}
	
	void Update () {
	
		if (shieldDir == 1) {
			newX = transform.position.x + moveRate * Time.deltaTime;
			
			// Clamping at the limit keeps the object from passing it before it turns.
			if (newX >= rightLimit) {
				newX = rightLimit;
				shieldDir = -1;
			}

			transform.position = new Vector3(newX, transform.position.y, transform.position.z);			
			
		} else if (shieldDir == -1) {
			newX = transform.position.x - moveRate * Time.deltaTime;

			if (newX <= leftLimit) {
				newX = leftLimit;
				shieldDir = 1;
			}

			transform.position = new Vector3(newX, transform.position.y, transform.position.z);
		}
	}
}
