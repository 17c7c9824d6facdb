/*
 * When a touch ends, plays the button sound and writes a prompt into the two achievement text
 * lines. It then moves the achievements panel, both lines and the back control to fixed onscreen
 * positions and sets mainCamera.isAchieveOn; a touch start plays the attached animation.
 */
using UnityEngine;

public class achieveButton : MonoBehaviour {
	GameObject achievementsGO;
	GameObject achievementText1;
	GameObject achievementText2;

	Vector3 onscreen = new Vector3(0, 1.435f, -2.5f);
	Vector3 onscreenText1 = new Vector3(0.5f, 0.35f, 0);
	Vector3 onscreenText2 = new Vector3(0.5f, 0.305f, 0);
	Vector3 onscreenBack = new Vector3(0.06849286f, 0.06704926f, -0.1f);
	GameObject achieveBack;
	
	/// <summary>
	/// All four objects are looked up by tag only once, here, so they must exist in the scene when
	/// this component starts.
	/// </summary>
	void Start() {
		achievementsGO = GameObject.FindGameObjectWithTag("achievements");
		achievementText1 = GameObject.FindGameObjectWithTag("achievementText1");
		achievementText2 = GameObject.FindGameObjectWithTag("achievementText2");
		
		achieveBack = GameObject.FindGameObjectWithTag("achieveBack");
	}
	
	void OnTouchStart() {
		animation.Play();
	}
	
	void OnTouchEnd() {
		AudioManager.instance.playButtonSound();
		
		achievementText1.guiText.text = "CHOOSE AN ACHIEVEMENT";
		achievementText2.guiText.text = "TO SEE ITS DESCRIPTION";
		
		achievementsGO.transform.localPosition = onscreen;
		achievementText1.transform.position = onscreenText1;
		achievementText2.transform.position = onscreenText2;
		
		achieveBack.transform.localPosition = onscreenBack;
		
		mainCamera.isAchieveOn = true;
	}
	
	void OnTouchDrag() {
	}
}
