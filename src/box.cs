/*
 * Runs one selectable level box. In Start, a positive boxNum adds up the scores, stars and perfect
 * results of its ten levels, and a negative one shows the highest kill count. A tap that moves
 * under 20 pixels on each axis stores boxNum in GameManager and loads the matching select scene,
 * while drags feed boxSlider. Floor hits near the origin play a landing sound, then a quieter one
 * a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class box : MonoBehaviour
{
	private float mousePosHold;
	private Vector3 mousePosHoldVector3;
	private GameObject boxSlider;
	
	private boxSlider BS;
	
	public int boxNum;
	private GameObject boxScore;
	private GameObject goldCount;
	private GameObject perfectCount;
	private int highestKillCount;
	
	void Start()
	{

		// Destroy takes effect at the end of the frame, so the rest of Start still runs for this
		// box.
		if(transform.name == "cubeInsane" && GameManager.instance.LevelStars[30] == 0){
			Destroy(gameObject);
		}

		boxSlider = GameObject.Find ("boxSlider");
		BS = (boxSlider)boxSlider.GetComponent("boxSlider");

		if(boxNum > 0){

			boxScore = transform.Find("boxScore").gameObject;
			goldCount = transform.Find("goldCount").gameObject;
			perfectCount = transform.Find("perfectCount").gameObject;

			// Box 1 covers levels 1 to 10 and box 3 covers 21 to 30; level arrays are read from
			// index 1 here.
			int bottomLevel = (boxNum*10)-9;
			int topLevel = boxNum*10;

			int totalScore = 0;
			int totalStars = 0;
			int totalPerfect = 0;
			for(int i = bottomLevel; i <= topLevel; i++){
				totalScore += GameManager.instance.PlayerScores[i];
				// A value of 4 or more counts as three stars plus one perfect, so values 3, 4 and
				// 0 give 6 stars and 1 perfect.
				if(GameManager.instance.LevelStars[i] < 4){
					totalStars += GameManager.instance.LevelStars[i];
				}
				else{
					totalStars += 3;
					totalPerfect++;
				}
			}

			boxScore boxscore = (boxScore)boxScore.GetComponent("boxScore");
			boxscore.ShowScore(totalScore);

			twoDigitCount gcount = (twoDigitCount)goldCount.GetComponent("twoDigitCount");
			gcount.ShowScore(totalStars);

			twoDigitCount pcount = (twoDigitCount)perfectCount.GetComponent("twoDigitCount");
			pcount.ShowScore(totalPerfect);

		}
		else if(boxNum < 0){

			// Compares indices 1 to 3 only; highestKillCount starts at 0, so counts that are all
			// zero show 0.
			for(int i = 1; i < 4; i++){
				if(GameManager.instance.KillCounts[i] > highestKillCount){
					highestKillCount = GameManager.instance.KillCounts[i];
				}
			}

			boxScore = transform.Find("boxScore").gameObject;

			boxScore boxscore = (boxScore)boxScore.GetComponent("boxScore");
			boxscore.ShowScore(highestKillCount);



		}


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

		if(Input.touchCount > 0){
			// Compares the release point with the press point saved in OnTouchStart; moving 20
			// pixels or more on either axis counts as a drag, and nothing happens.
			if(Mathf.Abs(Input.GetTouch(0).position.x - mousePosHoldVector3.x) < 20){
				if(Mathf.Abs(Input.GetTouch(0).position.y - mousePosHoldVector3.y) < 20){
					
					AudioManager.instance.playButtonSound();
					// A boxNum of zero is stored, but no scene is loaded.
					GameManager.instance.boxSelected = boxNum;
					if(boxNum > 0){
						Application.LoadLevel("LevelSelect");
					}
					else if(boxNum < 0){
						Application.LoadLevel("LevelSelectEndless");
					}



				}
			}
		}
		else{
			if(Mathf.Abs(Input.mousePosition.x - mousePosHoldVector3.x) < 20){
				if(Mathf.Abs(Input.mousePosition.y - mousePosHoldVector3.y) < 20){
					
					AudioManager.instance.playButtonSound();
					GameManager.instance.boxSelected = boxNum;
					if(boxNum > 0){
						Application.LoadLevel("LevelSelect");
					}
					else if(boxNum < 0){
						Application.LoadLevel("LevelSelectEndless");
					}
					
				}
			}
		}
	}
	
	void OnTouchDrag(){

		if(Input.touchCount > 0){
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

	void OnCollisionEnter(Collision otherObject){
	
		if(otherObject.gameObject.tag == "floor"){
			
			// Distance from the world origin; at 10 units or more, no sound plays.
			float soundDistance = Vector3.Distance(transform.position, new Vector3(0,0,0));
			if(soundDistance < 10){
				AudioManager.instance.playCubeLargeSound(0.4f);
				StartCoroutine(soundEcho());
			}
		}
	}
	
	/// <summary>
	/// Checks the distance again after the wait, so a box that has moved away stays silent on the
	/// second sound.
	/// </summary>
	IEnumerator soundEcho() {
		yield return new WaitForSeconds(1);
		
		float soundDistance = Vector3.Distance(transform.position, new Vector3(0,0,0));
		if(soundDistance < 10){
			AudioManager.instance.playCubeLargeSound(0.2f);
		}
		
	}

}
