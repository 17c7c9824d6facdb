/*
 * Cancel button of the purchase dialog. On release it plays the cancel sound and moves the dialog
 * box, this button's group, the confirm group and the tagged text off screen. It returns
 * confirmBoxes to the origin and clears mainCamera.isBuyOn.
 */
using UnityEngine;

public class closeConfirm : MonoBehaviour {
	
	private GameObject confirmBoxesTextGO;
	
	void Start () {
		confirmBoxesTextGO = GameObject.FindGameObjectWithTag("confirmBoxesText");
	}

	void OnTouchStart() {
		
	}
	public void OnTouchEnd() {

		AudioManager.instance.playButtonCancelSound();
		
		var offScreenVector3 = new Vector3(50,50,-2.5f);
		transform.parent.parent.Find("confirmBox").localPosition = offScreenVector3;
		transform.parent.parent.Find("confirmBoxes").localPosition = new Vector3(0,0,-2.5f);
		transform.parent.localPosition = offScreenVector3;
		transform.parent.parent.Find("confirmButtonsRight").localPosition = offScreenVector3;
		confirmBoxesTextGO.transform.localPosition = offScreenVector3;
		
		mainCamera.isBuyOn = false;
	}
	void OnTouchDrag() {
		
	}
}
