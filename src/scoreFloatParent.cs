/*
 * Floats a score display upward and then parks it, possibly ending the game. ShowScores records
 * the start height and time and turns the object toward cameraVector. Update then raises it while
 * floatState is 1 and spins it late in the rise. When the rise is done it moves the object to a
 * fixed parking spot and calls EndGame on the parent's ScoreManager if no enemy-tagged object
 * remains and boxSelected is positive.
 */
using UnityEngine;

public class  scoreFloatParent : MonoBehaviour {
    GameObject scoreManager;
    Vector3 cameraVector = new Vector3(0.0f, 1.2f, -3.0f);

    int floatState;
    private float startY;
    public float timeScoreStart;

    // Use this for initialization
    void Start () {
        scoreManager =  transform.parent.gameObject;
    }
	
	// Update is called once per frame
	void Update () {
        if ( floatState == 1 ) {
            if ( transform.position.y - startY < 0.8f ) {
                // At 0.5 units per second the 0.8 rise takes about 1.6 seconds, so the spin below
                // runs only for roughly the last 0.2 seconds.
                transform.Translate(new Vector3(0.0f,0.5f,0.0f) * Time.deltaTime);

                if ( Time.fixedTime - timeScoreStart > 1.4f ) {
                    transform.Rotate(new Vector3(0.0f,-720,0.0f) * Time.deltaTime);
                }

        
            } else {
                transform.position = new Vector3(0.0f, 450.0f, -500.0f);
                transform.localEulerAngles = new Vector3(0, 0, 0);

                floatState = 0;

                //game over if there's no target left to find
                GameObject theTarget = GameObject.FindGameObjectWithTag("enemy");
                if ( theTarget == null && GameManager.instance.boxSelected > 0 ) {
                    ScoreManager thescore = (ScoreManager)scoreManager.GetComponent("ScoreManager");
                    thescore.EndGame();

                }
            }

        }

    }
	
	public void ShowScores() {
        floatState = 1;
        startY = transform.position.y;
        timeScoreStart = Time.fixedTime;
        transform.LookAt(cameraVector);
	}
}
