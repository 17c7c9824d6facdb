/*
 * Orients six child button groups by setting each group's local Y rotation to 0 or 180 degrees.
 * rotateButtons takes one code per pair of groups: -1 turns both groups of the pair to 180 and 1
 * turns them to 0. Any other value leaves that pair as it is. Start caches the groups by child
 * name and then applies the defaults 1, 0, 0. The ball buttons end up facing forward, and the pass
 * and fail buttons keep their scene rotation.
 */
using UnityEngine;

public class HUD : MonoBehaviour 
{
	GameObject passButtonsLeft;
	GameObject passButtonsRight;
	GameObject failButtonsLeft;
	GameObject failButtonsRight;
	
	GameObject buttonsLeft;
	GameObject buttonsRight;
	
	int rotateBallButtons=1;
	int rotatePassButtons=0;
	int rotateFailButtons=0;
	
	void Start()
	{
		// Each child must exist under these exact names, or reading .gameObject from the null
		// result of Find throws.
		buttonsLeft = transform.Find("buttonsLeft").gameObject;
		buttonsRight = transform.Find("buttonsRight").gameObject;
		passButtonsLeft = transform.Find("passButtonsLeft").gameObject;
		passButtonsRight = transform.Find("passButtonsRight").gameObject;
		failButtonsLeft = transform.Find("failButtonsLeft").gameObject;
		failButtonsRight = transform.Find("failButtonsRight").gameObject;
		
		rotateButtons(rotateBallButtons,rotatePassButtons,rotateFailButtons);
	}
	
	/// <summary>
	/// The parameters shadow the fields of the same names, so only the arguments matter and the
	/// fields are never changed here.
	/// </summary>
	public void rotateButtons(int rotateBallButtons, int rotatePassButtons, int rotateFailButtons)
	{
		if (rotateBallButtons == -1)
		{
			
			buttonsLeft.transform.localEulerAngles = new Vector3(0, 180, 0);
			buttonsRight.transform.localEulerAngles = new Vector3(0, 180, 0);
		}
		else if (rotateBallButtons == 1)
		{
			buttonsLeft.transform.localEulerAngles = new Vector3(0, 0, 0);
			buttonsRight.transform.localEulerAngles = new Vector3(0, 0, 0);
		}
		if (rotatePassButtons == -1)
		{
			
			passButtonsLeft.transform.localEulerAngles = new Vector3(0, 180, 0);
			passButtonsRight.transform.localEulerAngles = new Vector3(0, 180, 0);
		}
		else if (rotatePassButtons == 1)
		{
			passButtonsLeft.transform.localEulerAngles = new Vector3(0, 0, 0);
			passButtonsRight.transform.localEulerAngles = new Vector3(0, 0, 0);
		}
		if (rotateFailButtons == -1)
		{
			
			failButtonsLeft.transform.localEulerAngles = new Vector3(0, 180, 0);
			failButtonsRight.transform.localEulerAngles = new Vector3(0, 180, 0);
		}
		else if (rotateFailButtons == 1)
		{
			failButtonsLeft.transform.localEulerAngles = new Vector3(0, 0, 0);
			failButtonsRight.transform.localEulerAngles = new Vector3(0, 0, 0);
		}
		
	}
	
	
}
