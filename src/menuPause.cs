/*
 * Opens and closes the pause menu, acting by its object's name: "menuPause" opens and "menuClose"
 * closes. A touch end swaps the two buttons' positions, starts the top and bottom panels sliding,
 * and shifts the achievement display by 50 units. It also sets the menu flags on bulletTime and
 * mainCamera and sets Time.timeScale. Update then slides each panel diagonally until it reaches 0
 * (open) or 0.42 (closed).
 */
using UnityEngine;

public class menuPause : MonoBehaviour 
{
	private GameObject menuBottom;
	private GameObject menuTop;
	/// <summary>
	/// 1 slides the panel toward 0, -1 slides it back toward 0.42, and 0 means at rest; moveMenuTop
	/// works the same way.
	/// </summary>
	private int moveMenuBottom;
	private int moveMenuTop;
	private float menuBottomPos = .42f;
	private float menuTopPos = .42f;
	/// <summary>
	/// A fixed step per frame, not scaled by Time.deltaTime, so the slide still runs while
	/// timeScale is 0. Going from 0.42 to 0 at 0.02 takes about 21 frames.
	/// </summary>
	private float menuSpeed = 0.02f;

	private GameObject achievement;
	private GameObject achievementText;

	private GameObject bulletTimeManagerGO;

						// Use this for initialization
	void Start () 
	{
		menuBottom = transform.parent.Find ("menuBottom").gameObject;
		menuTop = transform.parent.Find ("menuTop").gameObject;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if(moveMenuBottom == 1)
		{
			menuBottomPos = menuBottomPos - menuSpeed;
			if(menuBottomPos <= 0)
			{
				menuBottomPos = 0;
				moveMenuBottom = 0;
			}
			menuBottom.transform.localPosition = new Vector3(menuBottomPos,menuBottomPos,0);
		}
		
		if(moveMenuBottom == -1)
		{
			menuBottomPos = menuBottomPos + menuSpeed;
			if(menuBottomPos >= .42f)
			{
				menuBottomPos = .42f;
				moveMenuBottom = 0;
			}
			menuBottom.transform.localPosition = new Vector3(menuBottomPos,menuBottomPos,0);
		}
		
		
		
		if(moveMenuTop == 1)
		{
			menuTopPos = menuTopPos - menuSpeed;
			if(menuTopPos <= 0)
			{
				menuTopPos = 0;
				moveMenuTop = 0;
			}
			menuTop.transform.localPosition = new Vector3(menuTopPos,menuTopPos,0);
		}
		
		if(moveMenuTop == -1)
		{
			menuTopPos = menuTopPos + menuSpeed;

			if(menuTopPos >= .42f)
			{
				menuTopPos = .42f;
				moveMenuTop = 0;
			}
			menuTop.transform.localPosition = new Vector3(menuTopPos,menuTopPos,0);
		}




	}

	private void OnTouchStart()
	{
	}



	public void OnTouchEnd()
	{

		// Requiring both panels to be at rest keeps a second tap from reversing a slide halfway.
		if(name == "menuPause" && moveMenuBottom == 0 && moveMenuTop == 0)
		{
			AudioManager.instance.playButtonSound();

			GameObject menuClose = transform.parent.Find ("menuClose").gameObject;
			
			
			transform.localPosition = new Vector3(.5f,-.04f,0);
			menuClose.transform.localPosition = new Vector3(-.04f,-.04f,0);
			
			
			// The start value is read back from the panel's transform, so the slide begins where
			// the panel actually sits.
			menuBottomPos = menuBottom.transform.localPosition.y;
			menuTopPos = menuTop.transform.localPosition.y;
			moveMenuBottom = 1;
			moveMenuTop = 1;


			achievement = GameObject.FindGameObjectWithTag ("achievement");
			achievementText = GameObject.FindGameObjectWithTag ("achievementText");

			// Opening moves these down 50 and closing moves them up 50, so each close undoes one
			// open.
			achievement.transform.localPosition = new Vector3(achievement.transform.localPosition.x,achievement.transform.localPosition.y - 50,achievement.transform.localPosition.z );
			achievementText.transform.localPosition = new Vector3(achievementText.transform.localPosition.x,achievementText.transform.localPosition.y - 50,achievementText.transform.localPosition.z );
			


			bulletTimeManagerGO = GameObject.FindGameObjectWithTag ("bulletTimeManager"); 
			bulletTime BT = (bulletTime) bulletTimeManagerGO.GetComponent ("bulletTime");


			BT.isMenuOpen = true;

			mainCamera.isMenuOn = true;
			
			// Stops time-scaled movement and physics while the menu is open; the closing branch
			// restores 1.
			Time.timeScale = 0.0f;

		}

		else if(name == "menuClose" && moveMenuBottom == 0 && moveMenuTop == 0)
		{
			AudioManager.instance.playButtonCancelSound();

			GameObject menuPause = transform.parent.Find ("menuPause").gameObject;
			transform.localPosition = new Vector3(.5f,-.04f,0);
			menuPause.transform.localPosition = new Vector3(-.04f,-.04f,0);

			menuBottomPos = menuBottom.transform.localPosition.y;
			menuTopPos = menuTop.transform.localPosition.y;
			moveMenuBottom = -1;
			moveMenuTop = -1;
			
			
			achievement = GameObject.FindGameObjectWithTag ("achievement");
			achievementText = GameObject.FindGameObjectWithTag ("achievementText");
			
			achievement.transform.localPosition = new Vector3(achievement.transform.localPosition.x,achievement.transform.localPosition.y + 50,achievement.transform.localPosition.z );
			achievementText.transform.localPosition = new Vector3(achievementText.transform.localPosition.x,achievementText.transform.localPosition.y + 50,achievementText.transform.localPosition.z );

			bulletTimeManagerGO = GameObject.FindGameObjectWithTag ("bulletTimeManager"); 
			bulletTime BT = (bulletTime) bulletTimeManagerGO.GetComponent ("bulletTime");

			BT.isMenuOpen = false;

			mainCamera.isMenuOn = false;


			Time.timeScale = 1.0f;
		}
		
		
	}



	private void OnTouchDrag()
	{
	}

}
