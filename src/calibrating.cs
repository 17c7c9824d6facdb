/*
 * Calibration animation that holds game time at zero. The three number children turn in sequence,
 * each waiting until the one before has fallen to 180 degrees or less on y. When calibrating1
 * drops below 60, time resumes and the object slides along local z until it passes -3.5, then
 * destroys itself.
 */
using UnityEngine;

public class calibrating : MonoBehaviour {

	GameObject calibrating1;
	GameObject calibrating2;
	GameObject calibrating3;
	GameObject calibratingCircle;

	
	/// <summary>
	/// Degrees added to y each frame; because the value is negative, eulerAngles.y falls.
	/// </summary>
	float numberRate = -3.00f;
	
	float calibratingZ = -2.5f;
	float calibratingRate = 0.03f;
	
	// Use this for initialization
	void Start () {
		
		calibrating1 = transform.Find("calibrating1").gameObject;
		calibrating2 = transform.Find("calibrating2").gameObject;
		calibrating3 = transform.Find("calibrating3").gameObject;
		calibratingCircle = transform.Find("calibratingCircle").gameObject;
		
	}
	
	// Update is called once per frame
	void Update () {

		// Update still runs while timeScale is 0, so the animation advances per frame. This line
		// runs every frame, so during the slide phase the value is set back to 1 on each frame.
		Time.timeScale = 0f;

		calibratingCircle.transform.Rotate(new Vector3(0,0,0.4f));


		if( calibrating3.transform.eulerAngles.y >= 10 ){
			calibrating3.transform.Rotate(new Vector3(0 ,numberRate ,0 ));
		}
		
		if( calibrating3.transform.eulerAngles.y <= 180 ){
			
			if( calibrating2.transform.eulerAngles.y >= 10 ){
				calibrating2.transform.Rotate(new Vector3(0 ,numberRate ,0 ));
			}
			
			if( calibrating2.transform.eulerAngles.y <= 180 ){
				
				if( calibrating1.transform.eulerAngles.y >= 60 ){
					calibrating1.transform.Rotate(new Vector3(0 ,numberRate,0 ));
				}else{
					
					Time.timeScale = 1f;
					
					// Starting at -2.5 and moving 0.03 per frame, z passes -3.5 after about 34
					// frames.
					calibratingZ = calibratingZ - calibratingRate;
					
					transform.localPosition = new Vector3(transform.localPosition.x ,transform.localPosition.y ,calibratingZ);
					
					if( calibratingZ <= -3.5 ){
						
						Destroy(gameObject);
						
					}
				}
			}
		}
	}
}
