/*
 * Drives one endless-mode box on the level-select screen. It starts out locked and unlocks from
 * the kill counts that GameManager keeps for each endless mode. An unlocked box shows its
 * high-score labels and passes the mode's kill count to a child boxScore component. Touching an
 * unlocked box plays the button sound and loads the matching "Endless" scene. Landing on the floor
 * plays a cube sound with a quieter echo.
 */
using UnityEngine;
using System.Collections;

public class levelBoxEndless : MonoBehaviour {
	
	public string subLevel;
	
	private int boxSelected;
	private int levelNum;
	private int previousLevelStars;
	private bool isActive;

	private GameObject boxScoreGO;
	
	private GameObject commaWhite;
	private GameObject highScore;
	private GameObject locked;
	private GameObject tounlock;	
	private GameObject numbertounlock;
	private GameObject the;
	
	private GameObject word2;		
	
	// Use this for initialization
	void Start () {
		boxSelected = GameManager.instance.boxSelected;
		levelNum = int.Parse( subLevel );
		
		// Kill counts are indexed directly by the endless number taken from subLevel, not by box.
		int totalKills = GameManager.instance.KillCounts[levelNum];
		
		highScore = transform.Find("high score").gameObject;
		locked = transform.Find("locked").gameObject;
		tounlock = transform.Find("tounlock").gameObject;
		numbertounlock = transform.Find("numbertounlock").gameObject;
		the = transform.Find("the").gameObject;
		word2 = transform.Find("word2").gameObject;



		// Default state is locked: the lock and the unlock hint are shown, and the high-score
		// labels are hidden. Each unlock branch below reverses all six renderers.
		highScore.renderer.enabled = false;
		locked.renderer.enabled = true;
		tounlock.renderer.enabled = true;
		numbertounlock.renderer.enabled = true;
		the.renderer.enabled = false;
		word2.renderer.enabled = false;		
		
		
		// Unlock rules: mode 1 needs KillCounts[1] >= 0; mode 2 needs KillCounts[1] >= 200; mode 3
		// needs KillCounts[1] >= 500 or KillCounts[2] >= 500. Any other subLevel value leaves the
		// box locked.
		if(levelNum==1){
			if( GameManager.instance.KillCounts[1] >= 0 ){
				isActive = true;
                highScore.renderer.enabled = true;
                locked.renderer.enabled = false;
                tounlock.renderer.enabled = false;
				numbertounlock.renderer.enabled = false;
                the.renderer.enabled = true;
                word2.renderer.enabled = true;

                // The boxScore child is looked up only after an unlock, so a locked box never
                // touches it. The score shown is the kill count of this mode.
                boxScoreGO = transform.Find("boxScore").gameObject;
                boxScore boxScoreScript = (boxScore)boxScoreGO.GetComponent("boxScore");
                boxScoreScript.ShowScore(GameManager.instance.KillCounts[levelNum]);

			}
		}else if(levelNum==2){
			if( GameManager.instance.KillCounts[1] >= 200 ){
				isActive = true;
                highScore.renderer.enabled = true;
                locked.renderer.enabled = false;
                tounlock.renderer.enabled = false;
				numbertounlock.renderer.enabled = false;
                the.renderer.enabled = true;
                word2.renderer.enabled = true;

                boxScoreGO = transform.Find("boxScore").gameObject;
                boxScore boxScoreScript = (boxScore)boxScoreGO.GetComponent("boxScore");
                boxScoreScript.ShowScore(GameManager.instance.KillCounts[levelNum]);
			}
		}else if(levelNum==3){
			if( GameManager.instance.KillCounts[1] >= 500 ){
				isActive = true;
                highScore.renderer.enabled = true;
                locked.renderer.enabled = false;
                tounlock.renderer.enabled = false;
				numbertounlock.renderer.enabled = false;
                the.renderer.enabled = true;
                word2.renderer.enabled = true;

                boxScoreGO = transform.Find("boxScore").gameObject;
                boxScore boxScoreScript = (boxScore)boxScoreGO.GetComponent("boxScore");
                boxScoreScript.ShowScore(GameManager.instance.KillCounts[levelNum]);


			}else if( GameManager.instance.KillCounts[2] >= 500 ){
				isActive = true;
                highScore.renderer.enabled = true;
                locked.renderer.enabled = false;
                tounlock.renderer.enabled = false;
				numbertounlock.renderer.enabled = false;
                the.renderer.enabled = true;
                word2.renderer.enabled = true;

                boxScoreGO = transform.Find("boxScore").gameObject;
                boxScore boxScoreScript = (boxScore)boxScoreGO.GetComponent("boxScore");
                boxScoreScript.ShowScore(GameManager.instance.KillCounts[levelNum]);

			}
		}
		

	}
	
	void OnTouchStart(){

	}
	
	void OnTouchEnd(){
		if( isActive ){
			AudioManager.instance.playButtonSound();
			StartCoroutine( loadLevel( levelNum ) );
		}
	}
	
	void OnTouchDrag(){
		
	}
	
	IEnumerator loadLevel( int endlessNum ){
		// currentBox and currentLevel are set before the load, so the endless scene can read them.
		GameManager.instance.currentBox = GameManager.instance.boxSelected;
		GameManager.instance.currentLevel = int.Parse(subLevel);

		// The scene name is "Endless" followed by the subLevel text, for example "Endless2".
		AsyncOperation async = Application.LoadLevelAsync("Endless"+subLevel);
		yield return async;
		
		
	}

    void OnCollisionEnter(Collision otherObject)
    {

        if (otherObject.gameObject.tag == "floor")
        {
            // Same floor-landing sound as the regular level boxes: 0.3 volume now, then a 0.1 echo
            // after 0.4 seconds.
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
