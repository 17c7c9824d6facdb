/*
 * Drives one box on the level-select screen: at start it reads the chosen box and this level's
 * star count from GameManager, shows the matching star layout, and decides whether the level is
 * unlocked. A level unlocks from the star count of the level just before it. Touching an unlocked
 * box plays the button sound and loads that level's scene. Landing on the floor plays a cube sound
 * with a quieter echo.
 */
using UnityEngine;
using System.Collections;

public class levelBox : MonoBehaviour {
	
	public string subLevel;
	
	private int boxSelected;
	private int levelNum;
	private int previousLevelStars;
	private bool isActive;

	// Use this for initialization
	void Start () {
		boxSelected = GameManager.instance.boxSelected;
		levelNum = int.Parse( subLevel );
		
		// Levels are stored ten per box in one flat array, so box 2, level 3 gives (2-1)*10+3 =
		// 13, and level 1 of a box uses the slot just after level 10 of the box before.
		int theIndex = ((boxSelected-1)*10)+levelNum;
		int theLevelStar = GameManager.instance.LevelStars[theIndex];
		
		GameObject theStar1 = transform.Find("star1").gameObject;
		GameObject theStar2 = transform.Find("star2").gameObject;
		GameObject theStar3 = transform.Find("star3").gameObject;
		GameObject theStarPerfect = transform.Find("starPerfect").gameObject;
		GameObject theLocked = transform.Find("locked").gameObject;
		GameObject thePlay = transform.Find("play").gameObject;
		GameObject theDigit = transform.Find("digit").gameObject;

		theStar1.renderer.enabled = false;
		theStar2.renderer.enabled = false;
		theStar3.renderer.enabled = false;
		theStarPerfect.renderer.enabled = false;
		theLocked.renderer.enabled = false;
		thePlay.renderer.enabled = false;
		
		// Star layouts: 1 shows only the middle star; 2 moves the two outer stars 0.125 inward
		// each so the pair stays centred; 3 shows all three; 4 shows the two outer stars plus the
		// perfect star. A value of 0 shows no stars.
		if( theLevelStar == 1 ){
			theStar2.renderer.enabled = true;	
		}
		if( theLevelStar == 2 ){
			theStar1.transform.localPosition = new Vector3( theStar1.transform.localPosition.x+0.125f, theStar1.transform.localPosition.y, theStar1.transform.localPosition.z );
			theStar3.transform.localPosition = new Vector3( theStar3.transform.localPosition.x-0.125f, theStar3.transform.localPosition.y, theStar3.transform.localPosition.z );
			
			theStar1.renderer.enabled = true;
			theStar3.renderer.enabled = true;
		}
		if( theLevelStar == 3 ){
			theStar1.renderer.enabled = true;
			theStar2.renderer.enabled = true;
			theStar3.renderer.enabled = true;
		}
		if( theLevelStar == 4 ){
			theStar1.renderer.enabled = true;
			theStar3.renderer.enabled = true;
			theStarPerfect.renderer.enabled = true;
		}
		
		// The first slot has no level before it, so it takes a previous count of 1. Every other
		// level checks the slot before it, and that chain crosses from the last level of one box
		// to the first level of the next.
		if( theIndex > 1 ){
			previousLevelStars = GameManager.instance.LevelStars[theIndex-1];
		} else {
			previousLevelStars = 1;
		}
		
		if( previousLevelStars > GameManager.instance.levelStarsMin ){
			isActive = true;
			
			// The play icon marks a level that is unlocked but has no stars yet.
			if( theLevelStar < 1 ){
				thePlay.renderer.enabled = true;	
			}
		} else {
			
			
			// A locked box swaps its number for the lock icon.
			theLocked.renderer.enabled = true;
			theDigit.renderer.enabled = false;
			
			// Level 10 has a second digit object, digit0, which must also be hidden when the box
			// is locked.
			if( gameObject.name == "cube10" ){
				GameObject theDigit0 = transform.Find("digit0").gameObject;
				theDigit0.renderer.enabled = false;
				
			}
		}
	}
	
	void OnTouchStart(){
		
	}
	
	void OnTouchEnd(){
		if( isActive ){
			AudioManager.instance.playButtonSound();
			StartCoroutine( loadLevel() );
		}
	}
	
	void OnTouchDrag(){
		
	}
	
	IEnumerator loadLevel(){
		// The box and level are stored before the load, so the loaded scene can read which level
		// it is. The scene name is built from the same values, for example "Level2_3".
		GameManager.instance.currentBox = GameManager.instance.boxSelected;
		GameManager.instance.currentLevel = int.Parse(subLevel);
		
		AsyncOperation async = Application.LoadLevelAsync("Level"+GameManager.instance.boxSelected+"_"+subLevel);
		yield return async;
		
		
	}

    void OnCollisionEnter(Collision otherObject)
    {

        if (otherObject.gameObject.tag == "floor")
        {
            // The first hit plays at volume 0.3, and soundEcho repeats it at 0.1 after 0.4
            // seconds.
            AudioManager.instance.playCubeLargeSound(0.3f);
            StartCoroutine(soundEcho());

        }
    }

    IEnumerator soundEcho()
    {
        yield return new WaitForSeconds(0.4f);
        AudioManager.instance.playCubeLargeSound(0.1f);
    }
}
