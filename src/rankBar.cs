/*
 * Once startBar is called, grows the bar's vertical scale by 0.01 each frame toward 1 minus the
 * given rank.
 */
using UnityEngine;

public class rankBar : MonoBehaviour
{
	private bool rankStarted;
	private float currentRank;
	private float rankScale;
	private float rankRate = 0.01f;

	void Start()
	{

	}

	void Update(){

		if(rankStarted){
			// The last 0.01 step can pass the target; the next frame sets the scale back to the
			// target.
			if(rankScale > currentRank){
				rankScale = currentRank;
				transform.localScale = new Vector3(1,rankScale, 1);
			}
			else if(rankScale < currentRank){
				rankScale = rankScale + rankRate;
				transform.localScale = new Vector3(1,rankScale, 1);
			}
		}

	}

	public void startBar(float cRank){
		// A rank of 0.3 gives a target of 0.7; any rank of 0.95 or more gives the floor of 0.05.
		currentRank = 1 - cRank;

		if(currentRank <= 0.05f){
			currentRank = 0.05f;
		}

		rankStarted = true;
	}
}
