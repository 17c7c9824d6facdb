/*
 * Turns horizontal drags on the background into page moves of the boxSlider object. OnTouchStart
 * records the first touch or mouse x. Each OnTouchDrag compares the current x with the stored one,
 * calls Drag with "right" or "left", and stores the new x for the next frame.
 */
using UnityEngine;

public class backgroundSlider : MonoBehaviour
{
	private float mousePosHold;
	private Vector3 mousePosHoldVector3;
	private GameObject boxSlider;

	private boxSlider BS;

	void Start()
	{
		boxSlider = GameObject.Find ("boxSlider");
		BS = (boxSlider)boxSlider.GetComponent("boxSlider");
	}




		
	void OnTouchStart(){
		
		if(Input.touchCount > 0){
			mousePosHold = Input.GetTouch(0).position.x;
			mousePosHoldVector3 = Input.GetTouch(0).position;
		}
		else{
			mousePosHold = Input.mousePosition.x;
			mousePosHoldVector3 = Input.mousePosition;
		}

	}
	
	void OnTouchEnd(){

	}
	
	void OnTouchDrag(){

		if(Input.touchCount > 0){
			// A stored x of zero counts as no reference yet, so that frame takes the current x and
			// sends no Drag.
			if(mousePosHold == 0){
				mousePosHold = Input.GetTouch(0).position.x;
			}
			
			if(mousePosHold < Input.GetTouch(0).position.x){
				BS.Drag("right");
			}
			
			if(mousePosHold > Input.GetTouch(0).position.x){
				BS.Drag("left");
			}
			
			mousePosHold = Input.GetTouch(0).position.x;
		}
		else{
			if(mousePosHold == 0){
				mousePosHold = Input.mousePosition.x;
			}
			
			if(mousePosHold < Input.mousePosition.x){
				BS.Drag("right");
			}
			
			if(mousePosHold > Input.mousePosition.x){
				BS.Drag("left");
			}
			
			mousePosHold = Input.mousePosition.x;
		}
	}
}
