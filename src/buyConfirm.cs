/*
 * Handles the confirm button of the purchase dialog. On release it applies the purchase for the
 * shop button that buySphere stored in pushedButton, charges that sphere type's unlock price, and
 * refreshes that button and the money display. It then shows an achievement if it was not yet
 * earned, moves the dialog pieces off screen, and saves the game. Start must have found the tagged
 * text object and the achieve component before the first touch, because both are used on release.
 */
using UnityEngine;

public class buyConfirm : MonoBehaviour {
	
	/// <summary>
	/// Set by buySphere.confirmBoxMove only when the player can afford the unlock; its name selects
	/// the branch below.
	/// </summary>
	public GameObject pushedButton;
	
	private GameObject confirmBoxesTextGO;
	private GameObject achievementGO;
	private achieve AC;
	
	void Start () {
		confirmBoxesTextGO = GameObject.FindGameObjectWithTag("confirmBoxesText");
		achievementGO = GameObject.FindGameObjectWithTag("achievement");
		AC = (achieve)achievementGO.GetComponent(typeof(achieve) );
	}
	
	void OnTouchStart() {
		
	}
	void OnTouchEnd() {
		
		// The normal sphere is a level rather than a count, so its price depends on the level
		// reached.
		if(pushedButton.name == "buttonNormal")
		{

			// The level rises before the price is chosen: going from 1 to 2 charges 10000, and
			// going from 2 to 3 charges 25000. These match buySphere's unlockCost values.
			GameManager.instance.sphereNormalLevel ++;
			
			if(GameManager.instance.sphereNormalLevel == 2) {
				GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints -10000;
			}
			else {
				GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints -25000;
			}
			
			buySphere buySphereScript = (buySphere)pushedButton.GetComponent( typeof(buySphere) );
			buySphereScript.changeNormalButton( GameManager.instance.sphereNormalLevel );
			buySphereScript.UpdateMoney();
			
			// Each sphere type has its own achievement index from 1 to 6; it is shown only while
			// that flag is not 1.
			if(GameManager.instance.Achievements[6] != 1) {
				AC.showAchievement(6);
			}
		}
		else if(pushedButton.name == "buttonHeavy")
		{
			// The other sphere types use a count that is negative while locked, so this increment
			// unlocks the type. The charge equals the unlockCost that buySphere.Start sets for the
			// same name, for example 8000 here.
			GameManager.instance.sphereHeavyCount ++; 
			GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints -8000;
			buySphere buySphereScript = (buySphere)pushedButton.GetComponent( typeof(buySphere) );
			// changeButton switches the button to its owned layout. updateCount redraws the count
			// digit and writes the count back to GameManager.
			buySphereScript.changeButton( GameManager.instance.sphereHeavyCount );
			buySphereScript.updateCount( GameManager.instance.sphereHeavyCount );
			buySphereScript.UpdateMoney();
			
			if(GameManager.instance.Achievements[2] != 1) {
				AC.showAchievement(2);
			}
		}
		else if(pushedButton.name == "buttonSplode")
		{
			GameManager.instance.sphereBoomCount ++;
			GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints -5000;
			buySphere buySphereScript = (buySphere)pushedButton.GetComponent( typeof(buySphere) );
			buySphereScript.changeButton( GameManager.instance.sphereBoomCount );
			buySphereScript.updateCount( GameManager.instance.sphereBoomCount );
			buySphereScript.UpdateMoney();
			
			if(GameManager.instance.Achievements[1] != 1) {
				AC.showAchievement(1);
			}
		}
		else if(pushedButton.name == "buttonHoming")
		{
			GameManager.instance.sphereHomingCount ++;
			GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints -12000;
			buySphere buySphereScript = (buySphere)pushedButton.GetComponent( typeof(buySphere) );
			buySphereScript.changeButton( GameManager.instance.sphereHomingCount );
			buySphereScript.updateCount( GameManager.instance.sphereHomingCount );
			buySphereScript.UpdateMoney();
			
			if(GameManager.instance.Achievements[3] != 1) {
				AC.showAchievement(3);
			}
		}
		else if(pushedButton.name == "buttonSlow")
		{
			GameManager.instance.sphereIceCount ++;
			GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints -16000;
			buySphere buySphereScript = (buySphere)pushedButton.GetComponent( typeof(buySphere) );
			buySphereScript.changeButton( GameManager.instance.sphereIceCount );
			buySphereScript.updateCount( GameManager.instance.sphereIceCount );
			buySphereScript.UpdateMoney();
			
			if(GameManager.instance.Achievements[4] != 1) {
				AC.showAchievement(4);
			}
		}
		else if(pushedButton.name == "buttonDecoy")
		{
			GameManager.instance.sphereDecoyCount ++;
			GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints -20000;
			buySphere buySphereScript = (buySphere)pushedButton.GetComponent( typeof(buySphere) );
			buySphereScript.changeButton( GameManager.instance.sphereDecoyCount );
			buySphereScript.updateCount( GameManager.instance.sphereDecoyCount );
			buySphereScript.UpdateMoney();
			
			if(GameManager.instance.Achievements[5] != 1) {
				AC.showAchievement(5);
			}
		}
		
		AudioManager.instance.playBuySound();
		
		// A local offset of (50, 50) puts a piece outside the view; buySphere uses the same
		// offScreen value.
		var offScreenVector3 = new Vector3(50,50,-2.5f);
		transform.parent.parent.Find("confirmBox").localPosition = offScreenVector3;
		// confirmBoxes goes back to the origin instead of off screen.
		transform.parent.parent.Find("confirmBoxes").localPosition = new Vector3(0,0,-2.5f);
		// transform.parent is the confirmButtonsRight group, which buySphere searches for
		// buttonConfirm, so this hides the group holding this button.
		transform.parent.localPosition = offScreenVector3;
		transform.parent.parent.Find("confirmButtonsLeft").localPosition = offScreenVector3;
		confirmBoxesTextGO.transform.localPosition = offScreenVector3;
		
		// Saving last persists the new money total, counts and level together.
		GameManager.instance.SaveGame();
		
	}
	void OnTouchDrag() {
		
	}
	
}
