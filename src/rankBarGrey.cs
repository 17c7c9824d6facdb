/*
 * Once rankStarted is set from outside, grows the bar's vertical scale from 0 to 1 by 0.1 each
 * frame, and sets any overshoot back to 1.
 */
using UnityEngine;

public class rankBarGrey : MonoBehaviour
{

	public bool rankStarted;
	private float rankScale;
	private float rankRate = 0.1f;

	void Start()
	{
		
	}
	
	void Update(){
		
		if(rankStarted){
			if(rankScale > 1){
				rankScale = 1;
				transform.localScale = new Vector3(1,rankScale, 1);
			}
			else if(rankScale < 1){
				rankScale = rankScale + rankRate;
				transform.localScale = new Vector3(1,rankScale, 1);
			}
		}
		
	}
	
}
