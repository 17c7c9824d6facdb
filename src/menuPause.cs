using UnityEngine;

public class menuPause : MonoBehaviour 
{
	private GameObject menuBottom;
	private GameObject menuTop;
	private int moveMenuBottom;
	private int moveMenuTop;
	private float menuBottomPosZ = .42f;
	private float menuTopPosZ = .42f;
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
			menuBottomPosZ = menuBottomPosZ - menuSpeed;
			if(menuBottomPosZ <= 0)
			{
				menuBottomPosZ = 0;
				moveMenuBottom = 0;
			}
			menuBottom.transform.localPosition = new Vector3(menuBottomPosZ,menuBottomPosZ,0);
		}
		
		if(moveMenuBottom == -1)
		{
			menuBottomPosZ = menuBottomPosZ + menuSpeed;
			if(menuBottomPosZ >= .42f)
			{
				menuBottomPosZ = .42f;
				moveMenuBottom = 0;
			}
			menuBottom.transform.localPosition = new Vector3(menuBottomPosZ,menuBottomPosZ,0);
		}
		
		
		
		if(moveMenuTop == 1)
		{
			menuTopPosZ = menuTopPosZ - menuSpeed;
			if(menuTopPosZ <= 0)
			{
				menuTopPosZ = 0;
				moveMenuTop = 0;
			}
			menuTop.transform.localPosition = new Vector3(menuTopPosZ,menuTopPosZ,0);
		}
		
		if(moveMenuTop == -1)
		{
			menuTopPosZ = menuTopPosZ + menuSpeed;

			if(menuTopPosZ >= .42f)
			{
				menuTopPosZ = .42f;
				moveMenuTop = 0;
			}
			menuTop.transform.localPosition = new Vector3(menuTopPosZ,menuTopPosZ,0);
		}




	}

	private void OnTouchStart()
	{
	}



	public void OnTouchEnd()
	{

		if(name == "menuPause" && moveMenuBottom == 0 && moveMenuTop == 0)
		{
			AudioManager.instance.playButtonSound();

			GameObject menuClose = transform.parent.Find ("menuClose").gameObject;
			
			
			transform.localPosition = new Vector3(.5f,-.04f,0);
			menuClose.transform.localPosition = new Vector3(-.04f,-.04f,0);
			
			
			menuBottomPosZ = menuBottom.transform.localPosition.y;
			menuTopPosZ = menuTop.transform.localPosition.y;
			moveMenuBottom = 1;
			moveMenuTop = 1;


			achievement = GameObject.FindGameObjectWithTag ("achievement");
			achievementText = GameObject.FindGameObjectWithTag ("achievementText");

			achievement.transform.localPosition = new Vector3(achievement.transform.localPosition.x,achievement.transform.localPosition.y - 50,achievement.transform.localPosition.z );
			achievementText.transform.localPosition = new Vector3(achievementText.transform.localPosition.x,achievementText.transform.localPosition.y - 50,achievementText.transform.localPosition.z );
			

			GameObject otherObject = GameObject.FindGameObjectWithTag ("achievement"); 
			achieve AC = (achieve) otherObject.GetComponent ("achieve");

			bulletTimeManagerGO = GameObject.FindGameObjectWithTag ("bulletTimeManager"); 
			bulletTime BT = (bulletTime) bulletTimeManagerGO.GetComponent ("bulletTime");


			BT.isMenuOpen = true;

			mainCamera.isMenuOn = true;
			
			Time.timeScale = 0.0f;

		}

		else if(name == "menuClose" && moveMenuBottom == 0 && moveMenuTop == 0)
		{
			AudioManager.instance.playButtonCancelSound();

			GameObject menuPause = transform.parent.Find ("menuPause").gameObject;
			transform.localPosition = new Vector3(.5f,-.04f,0);
			menuPause.transform.localPosition = new Vector3(-.04f,-.04f,0);

			menuBottomPosZ = menuBottom.transform.localPosition.y;
			menuTopPosZ = menuTop.transform.localPosition.y;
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
