using UnityEngine;

/// <summary>
/// Closes the achievements panel on release. It plays the button sound, moves the panel, its two
/// texts and this back button far off to the side, and clears mainCamera.isAchieveOn. Start finds
/// the tagged objects once, so they must exist in the scene when it runs.
/// </summary>
public class achieveBack : MonoBehaviour
{

	private GameObject achievementsGO;
	private GameObject achievementText1; 
	private GameObject achievementText2;

	private Vector3 onscreen = new Vector3(0, 1.435f, -2.5f);
	private Vector3 offscreen = new Vector3(100, 1.435f, -2.5f);

	private Vector3 onscreenText1 = new Vector3(0.5f, 0.35f, 0);
	private Vector3 offscreenText1 = new Vector3(2, 0.35f, 0);
	private Vector3 onscreenText2 = new Vector3(0.5f, 0.305f, 0);
	private Vector3 offscreenText2 = new Vector3(2, 0.305f, 0);

	private Vector3 onscreenBack = new Vector3(0.06849286f, 0.06704926f, -0.1f);
	
	private Vector3 offscreenBack = new Vector3(-100f, 0.06704926f, -0.1f);

	void Start(){

		achievementsGO = GameObject.FindGameObjectWithTag ("achievements");
		achievementText1 = GameObject.FindGameObjectWithTag ("achievementText1");
		achievementText2 = GameObject.FindGameObjectWithTag ("achievementText2");

	}


	void OnTouchStart(){

	}
	
	public void OnTouchEnd(){

		AudioManager.instance.playButtonSound();
		achievementsGO.transform.localPosition = offscreen;
		// The texts are moved by world position, while the panel and this button use
		// localPosition.
		achievementText1.transform.position = offscreenText1;
		achievementText2.transform.position = offscreenText2;
		transform.localPosition = offscreenBack;
		mainCamera.isAchieveOn = false;

	}
	
	void OnTouchDrag(){

	}


}
