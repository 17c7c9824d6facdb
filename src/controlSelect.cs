/*
 * On the first run, before any control choice is saved, brings the control chooser to the front of
 * the title screen. The prompt text goes to the origin, the chooser to z -2.5, the left and right
 * button groups turn 180 degrees about Y, and the play button moves back to z -52.5. The three
 * choice buttons reverse these moves.
 */
using UnityEngine;

public class controlSelect : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if ( !PlayerPrefs.HasKey("swipeOrTilt") ){
			GameObject c = GameObject.FindGameObjectWithTag("controlText");
			c.transform.position = new Vector3(0,0,0);

			transform.localPosition = new Vector3(0,1.2f,-2.5f);
			GameObject tL = transform.parent.transform.Find("titleButtonsLeft").gameObject;
			GameObject tR = transform.parent.transform.Find("titleButtonsRight").gameObject;
			GameObject tP = transform.parent.transform.Find("titlePlay").gameObject;
			tL.transform.eulerAngles = new Vector3(0,180,355);
			tR.transform.eulerAngles = new Vector3(0,180,355);
			tP.transform.localPosition = new Vector3(tP.transform.localPosition.x,tP.transform.localPosition.y,-52.5f);
		}
	}

}
