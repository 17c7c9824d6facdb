/*
 * Sets a HUD element's scale and position once in Start, from the screen's shape and its inspector
 * flags. When height divided by width is at least 0.74, the first matching flag picks a scale or
 * offset. A second chain then pins corner elements to a viewport corner of the HUD camera, which
 * is found by tag. Each chain is an if/else ladder, so only its first matching flag takes effect.
 */
using UnityEngine;

public class HUDRes : MonoBehaviour
{
	
	public bool isUpperLeft = false;
	public bool isUpperRight = false;
	public bool isLowerLeft = false;
	public bool isLowerRight = false;
	public bool isConfirmSphere = false;
	public bool isBuy = false;
	public bool isQuestion = false;
	public bool isConfirmText = false;
	public bool isTitleLogo = false;
	public bool isTitleSpheres = false;
	public bool isTitlePlay = false;
	public bool isSelectScreens = false;

	public bool isControlSelect = false;
	public bool isTiltTick = false;
	public bool isSwipeTick = false;
	public bool isCalibrate = false;
	public bool isCalibrateText = false;
	public bool isInvertText = false;
	public bool isSoundOn = false;
	public bool isTutorialBg = false;
	public bool isTutorialText = false;


	/// <summary>
	/// Static, so each HUDRes instance overwrites it with the same tagged camera in its own Start.
	/// </summary>
	public static Camera hudCamera;
	
	void Start(){
		
		hudCamera = GameObject.FindGameObjectWithTag ("HudCamera").camera;

		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		// Height over width. A 960x640 screen gives about 0.667 and skips the block below, while
		// 1024x768 gives 0.75 and enters it.
		float screenRatio = screenHeight/screenWidth;

		if(screenRatio >= 0.74f){
			if(isBuy || isQuestion){
				transform.localScale = new Vector3(0.0765f, 0.0765f, 1f);
			}

			else if(isTitleLogo){
				transform.localScale = new Vector3(0.91f, 0.91f, 0.91f);
			}
			else if(isTitleSpheres){
				transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
			}
			else if(isTitlePlay){
				transform.localScale = new Vector3(0.085f, 0.085f, 0.085f);
				Vector3 posVector = new Vector3(transform.localPosition.x, transform.localPosition.y-0.01f, transform.localPosition.z);
				transform.localPosition = posVector;
			}
			else if(isSelectScreens){
				Vector3 posVector = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z+1.5f);
				transform.localPosition = posVector;			
			}
			else if(isControlSelect){
				transform.localScale = new Vector3(0.89f, 0.89f, 1f);	
			}
			else if(isTiltTick || isSwipeTick || isCalibrate || isCalibrateText || isInvertText || isSoundOn || isTutorialBg || isTutorialText || isConfirmSphere || isConfirmText){
				
			}
			else{
				// The default for any other element on squarer screens, including the corner
				// elements, since the chain above never tests corner flags.
				transform.localScale = new Vector3(0.83f, 0.83f, 1f);
			}



		}




		if(isUpperLeft){
			// Viewport (0,1) is the top-left corner, and z 0.5 is the distance in front of the
			// camera. The world point goes into localPosition, so the two agree only under a
			// parent with an identity transform.
			Vector3 convVect = hudCamera.ViewportToWorldPoint (new Vector3(0,1,0.5f));
			transform.localPosition = convVect;
		}
		else if(isUpperRight){
			Vector3 convVect = hudCamera.ViewportToWorldPoint (new Vector3(1,1,0.5f));
			transform.localPosition = convVect;
		}
		else if(isLowerLeft){
			Vector3 convVect = hudCamera.ViewportToWorldPoint (new Vector3(0,0,0.5f));
			transform.localPosition = convVect;
		}
		else if(isLowerRight){
			Vector3 convVect = hudCamera.ViewportToWorldPoint (new Vector3(1,0,0.5f));
			transform.localPosition = convVect;
		}
		else if(isConfirmSphere && screenRatio >= 0.74f){
			Vector3 posVector = new Vector3(transform.localPosition.x-0.01f, transform.localPosition.y+0.2f, transform.localPosition.z);
			transform.localPosition = posVector;
			transform.localScale = new Vector3(0.85f, 0.85f, 1f);
		}
		else if(isQuestion && screenRatio >= 0.74f){
			Vector3 posVector = new Vector3(transform.localPosition.x-0.01f, transform.localPosition.y, transform.localPosition.z);
			transform.localPosition = posVector;
		}
		else if(isConfirmText && screenRatio >= 0.74f){
			Vector3 posVector = new Vector3(transform.localPosition.x+0.065f, transform.localPosition.y+0.1f, transform.localPosition.z);
			transform.localPosition = posVector;
			transform.localScale = new Vector3(0.85f, 0.85f, 1f);
		}

	}
	
}
