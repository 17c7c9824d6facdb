/*
 * turnCamera rotates this object by a scaled turn and tilt amount. Yaw stays within ±45 degrees,
 * pitch within ±20, and roll is always zero.
 */
using UnityEngine;

public class cameraParent : MonoBehaviour {

	float turnY;
	float turnX;

	float turnSens = 0.5f;

	float maxX = 20.0f;
	float minX = -20.0f;

	float maxY = 45.0f;
	float minY = -45.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void turnCamera(float turnAmt, float tiltAmt){

		turnY = turnAmt * turnSens;
		
		// The step for each call is clamped as well: a turnAmt of 100 gives 50, which is cut to
		// 45.
		if( turnY > maxY ){
			turnY = maxY;
		}

		if( turnY < minY ){
			turnY = minY;
		}

		float yAngle = transform.eulerAngles.y + turnY;

		// eulerAngles are read as 0 to 360, so values below 180 count as positive and values above
		// as negative. For example, 40 + 10 becomes 45, and 350 - 40 = 310 becomes 315.
		if( yAngle > maxY && yAngle < 180 ){
			yAngle = maxY;
		}else if( yAngle < (360+minY) && yAngle > 180 ){
			yAngle = 360+minY;
		}
		

		turnX = tiltAmt * turnSens;
		
		if( turnX > maxX ){
			turnX = maxX;
		}
		
		if( turnX < minX ){
			turnX = minX;
		}

		
		float xAngle = transform.eulerAngles.x + turnX;
		
		if( xAngle > maxX && xAngle < 180 ){
			xAngle = maxX;
		}else if( xAngle < (360+minX) && xAngle > 180 ){
			xAngle = 360+minX;
		}

		transform.eulerAngles = new Vector3(xAngle,yAngle,0.0f);
		
	}
	
}
