/*
 * Drives one shop button for a sphere type, chosen by the GameObject's name. It reads the owned
 * count, or for the normal sphere a level from 1 to 3, from GameManager and draws it as a
 * UV-shifted digit. A locked type, shown by a negative count, opens a confirm dialog whose confirm
 * button is finished by buyConfirm. buyConfirm calls back into changeButton or changeNormalButton,
 * updateCount and UpdateMoney. An unlocked type buys one more at once for buyCost. Start caches
 * the dialog objects, the screen-edge positions and the money display, and must run before any
 * touch.
 */
using UnityEngine;

public class buySphere : MonoBehaviour {
	
	/// <summary>
	/// Owned count for this type, negative while locked; for buttonNormal it holds the level
	/// instead.
	/// </summary>
	private int sphereCount;
	
	/// <summary>
	/// One cell of the count digit strip: 15 texels of 512, about 0.0293. It is used for both the
	/// column and the row shift.
	/// </summary>
	private float OFFSET = 1.0f/ 512 * 15; 
	private Mesh mesh1;
	/// <summary>
	/// Working UVs of the sphereCount mesh; updateCount rebuilds them from defaultUVs1 on every
	/// call.
	/// </summary>
	Vector2[] uvs1;
	private Vector2[] defaultUVs1;
	
	private GameObject confirmBox;
	private GameObject confirmBoxes;
	private GameObject confirmButtonsLeft;
	private GameObject confirmButtonsRight;
	
	private GameObject confirmBoxesTextGO;
	
	private GameObject moneyPointsGO;
	private moneyPoints MP;
	
	/// <summary>
	/// Price compared in confirmBoxMove to decide whether the confirm button appears.
	/// </summary>
	private int unlockCost;
	/// <summary>
	/// Price of one more sphere once unlocked, a tenth of unlockCost; buttonNormal never sets it.
	/// </summary>
	private int buyCost;
	
	private Vector3 leftPos;
	private Vector3 rightPos;
	private Vector3 offScreen = new Vector3( 50,50,-2.5f );
	private Vector3 confirmBoxesPos = new Vector3( 0,0,-2.5f );
	
	void Start () {
		// The normal button gets its layout here and has no buyCost.
		if(gameObject.name == "buttonNormal" ) {
			sphereCount = GameManager.instance.sphereNormalLevel;
			changeNormalButton(sphereCount);
			unlockCost = 10000;
		}
		else if(gameObject.name == "buttonHeavy") {
			sphereCount = GameManager.instance.sphereHeavyCount;
			unlockCost = 8000;
			buyCost = 800;
			confirmBoxesPos = new Vector3( -4.4f,0,-2.5f );
		}
		else if(gameObject.name == "buttonSplode") {
			sphereCount = GameManager.instance.sphereBoomCount;
			unlockCost = 5000;
			buyCost = 500;
			confirmBoxesPos = new Vector3( -3.3f,0,-2.5f );
		}
		else if(gameObject.name == "buttonHoming") {
			sphereCount = GameManager.instance.sphereHomingCount;
			unlockCost = 12000;
			buyCost = 1200;
			confirmBoxesPos = new Vector3( -5.5f,0,-2.5f );
		}
		else if(gameObject.name == "buttonSlow") {
			sphereCount = GameManager.instance.sphereIceCount;
			unlockCost = 16000;
			buyCost = 1600;
			confirmBoxesPos = new Vector3( -6.6f,0,-2.5f );
		}
		else if(gameObject.name == "buttonDecoy") {
			sphereCount = GameManager.instance.sphereDecoyCount;
			unlockCost = 20000;
			buyCost = 2000;
			confirmBoxesPos = new Vector3( -7.7f,0,-2.5f );
		}
		
		
		// The UVs must be captured before changeButton and updateCount below, which rewrite them.
		GameObject sphereCountGO = transform.Find("sphereCount").gameObject;
		MeshFilter mf1 = (MeshFilter)sphereCountGO.GetComponent( typeof( MeshFilter ) );
		mesh1 = mf1.mesh;
		uvs1 = mesh1.uv;
		defaultUVs1 = new Vector2[ uvs1.Length ];
		for( int j = 0; j < uvs1.Length; ++j )
		{
			defaultUVs1[ j ] = new Vector2( uvs1[ j ].x, uvs1[ j ].y );
		}
		
		if(gameObject.name != "buttonNormal" ) {
			changeButton(sphereCount);
		}
		
		// Only unlocked, non-normal buttons draw a count digit at start.
		if(sphereCount >= 0 && gameObject.name != "buttonNormal" ) {
			updateCount(sphereCount);
		}
		
		confirmBox = transform.parent.parent.Find("confirmBox").gameObject;
		confirmBoxes = transform.parent.parent.Find("confirmBoxes").gameObject;
		confirmButtonsLeft = transform.parent.parent.Find("confirmButtonsLeft").gameObject;
		confirmButtonsRight = transform.parent.parent.Find("confirmButtonsRight").gameObject;
		
		confirmBoxesTextGO = GameObject.FindGameObjectWithTag("confirmBoxesText");
		
		// Viewport x of 0 and 1 at depth 0.5 give the world x of the left and right screen edges.
		// The two confirm button groups are placed there at a fixed height of 1.085.
		Vector3 leftWS = Camera.mainCamera.ViewportToWorldPoint ( new Vector3(0,0,0.5f) );
		leftPos = new Vector3(leftWS.x, 1.085f, -2.5f);
		Vector3 rightWS = Camera.mainCamera.ViewportToWorldPoint ( new Vector3(1,0,0.5f) );
		rightPos = new Vector3(rightWS.x, 1.085f, -2.5f);
		
		// The dialog starts hidden, while confirmBoxes and its text move to this button's
		// position.
		confirmBoxMove( 0 );
		confirmBoxes.transform.localPosition = confirmBoxesPos;
		confirmBoxesTextGO.transform.localPosition = confirmBoxesPos;
		
		moneyPointsGO = transform.parent.Find("moneyPoints").gameObject;
		MP = (moneyPoints)moneyPointsGO.GetComponent( typeof(moneyPoints) );
	}
	
	void OnTouchStart() {
		gameObject.animation.Rewind();
		gameObject.animation.Play();
	}

	void OnTouchEnd() {
		// Levels 1 and 2 open the upgrade dialog; level 3 is the maximum and only plays the cancel
		// sound.
		if(gameObject.name == "buttonNormal" ) {
			
			if(GameManager.instance.sphereNormalLevel < 3) {
				AudioManager.instance.playButtonSound();
				
				sphereCount = GameManager.instance.sphereNormalLevel;
				
				if(sphereCount == 1) {
					confirmBoxMove(1);
					confirmBoxes.transform.localPosition = new Vector3( -1.1f,0,-2.5f );
					confirmBoxesTextGO.transform.localPosition = new Vector3( -1.1f,0,-2.5f );
				}
				else if(sphereCount == 2) {
					// Raising unlockCost makes confirmBoxMove test affordability against the 25000
					// that buyConfirm will charge for level 3.
					unlockCost = 25000;
					
					confirmBoxMove(1);
					confirmBoxes.transform.localPosition = new Vector3( -2.2f,0,-2.5f );
					confirmBoxesTextGO.transform.localPosition = new Vector3( -2.2f,0,-2.5f );
				}
			}
			else {
				AudioManager.instance.playButtonCancelSound();
			}
		}
		else {
		
			// Locked types go through the confirm dialog; unlocked types are bought directly with
			// no dialog.
			if(sphereCount < 0) {
				AudioManager.instance.playButtonSound();
				
				confirmBoxMove(1);
				confirmBoxes.transform.localPosition = confirmBoxesPos;
				confirmBoxesTextGO.transform.localPosition = confirmBoxesPos;
			}
			else {
				
				// For example, with 900 money and a heavy buyCost of 800, the purchase leaves 100
				// and the count goes up by one.
				if(GameManager.instance.totalMoneyPoints >= buyCost ) {
					
					AudioManager.instance.playBuySound();
					
					GameManager.instance.totalMoneyPoints = GameManager.instance.totalMoneyPoints -buyCost;
					sphereCount ++;
					updateCount( sphereCount );
					UpdateMoney();
					
					confirmBoxMove(0);
					
					confirmBoxes.transform.localPosition = offScreen;
					confirmBoxesTextGO.transform.localPosition = offScreen;
					
				} else {
					AudioManager.instance.playButtonCancelSound();
				}
				
			}
		}
		
		// Set on every release, whichever branch ran; closeConfirm clears it.
		mainCamera.isBuyOn = true;
		
	}
	
	void OnTouchDrag() {
		
	}

	/// <summary>
	/// Shows one splitter per level, and shows the count digit only at level 3. Below level 3,
	/// buyPrice drops 50 units out of place and one of unlockBlue or unlockBlue2 is shown. At level
	/// 3, buyPrice returns to the origin and unlock drops instead. Other values change nothing.
	/// </summary>
	public void changeNormalButton( int theCount ) {
		if(theCount == 1) {
			transform.Find("buttonNormalSplitter").gameObject.renderer.enabled = true;
			transform.Find("buttonNormalSplitter2").gameObject.renderer.enabled = false;
			transform.Find("sphereCount").gameObject.renderer.enabled = false;
			Transform priceBuyTrans = transform.Find("buyPrice");
			priceBuyTrans.localPosition = new Vector3(priceBuyTrans.localPosition.x, -50, 0);
			transform.Find("unlock/unlockBlue").gameObject.renderer.enabled = true;
			transform.Find("unlock/unlockBlue2").gameObject.renderer.enabled = false;
		}
		else if(theCount == 2) {
			transform.Find("buttonNormalSplitter").gameObject.renderer.enabled = true;
			transform.Find("buttonNormalSplitter2").gameObject.renderer.enabled = true;
			transform.Find("sphereCount").gameObject.renderer.enabled = false;
			Transform priceBuyTrans = transform.Find("buyPrice");
			priceBuyTrans.localPosition = new Vector3(priceBuyTrans.localPosition.x, -50, 0);
			transform.Find("unlock/unlockBlue").gameObject.renderer.enabled = false;
			transform.Find("unlock/unlockBlue2").gameObject.renderer.enabled = true;
		}
		else if(theCount == 3) {
			transform.Find("buttonNormalSplitter").gameObject.renderer.enabled = true;
			transform.Find("buttonNormalSplitter2").gameObject.renderer.enabled = true;
			transform.Find("sphereCount").gameObject.renderer.enabled = true;
			Transform priceBuyTrans = transform.Find("buyPrice");
			priceBuyTrans.localPosition = new Vector3(0, 0, 0);
			Transform unlockTrans = transform.Find("unlock");
			unlockTrans.localPosition = new Vector3(unlockTrans.localPosition.x, -50, 0);
		}
	}
	
	/// <summary>
	/// A count of -1 hides the digit and buyPrice and brings unlock up to y 0. Any count of 0 or
	/// more does the reverse. Values below -1 change nothing.
	/// </summary>
	public void changeButton( int theCount ) {
		if(theCount == -1) {
			transform.Find("sphereCount").gameObject.renderer.enabled = false;
			Transform priceBuyTrans = transform.Find("buyPrice");
			priceBuyTrans.localPosition = new Vector3(priceBuyTrans.localPosition.x, -50, 0);
			Transform unlockTrans = transform.Find("unlock");
			unlockTrans.localPosition = new Vector3(unlockTrans.localPosition.x, 0, 0);
		}
		else if(theCount >= 0) {
			transform.Find("sphereCount").gameObject.renderer.enabled = true;
			Transform priceBuyTrans = transform.Find("buyPrice");
			priceBuyTrans.localPosition = new Vector3(priceBuyTrans.localPosition.x, 0, 0);
			Transform unlockTrans = transform.Find("unlock");
			unlockTrans.localPosition = new Vector3(unlockTrans.localPosition.x, -50, 0);
		}
	}
	
	/// <summary>
	/// Stores the count in the field and in this type's GameManager slot, then shifts the UVs. The
	/// column is the count, capped at 10, so every count from 10 up shows the same cell. The row is
	/// a fixed step down per type; for homing with a count of 3 the shift is x = 3 × OFFSET ≈ 0.088
	/// and y = -4 × OFFSET ≈ -0.117.
	/// </summary>
	public void updateCount( int theCount ) {
		
		float offset_x = 0;
		float offset_y = 0;
		
		sphereCount = theCount;
		
		if(gameObject.name == "buttonHeavy") {
			GameManager.instance.sphereHeavyCount = sphereCount;
			offset_y = OFFSET * -3;
		}
		else if(gameObject.name == "buttonSplode") {
			GameManager.instance.sphereBoomCount = sphereCount;
			offset_y = OFFSET * -2;
		}
		else if(gameObject.name == "buttonHoming") {
			GameManager.instance.sphereHomingCount = sphereCount;
			offset_y = OFFSET * -4;
		}
		else if(gameObject.name == "buttonSlow") {
			GameManager.instance.sphereIceCount = sphereCount;
			offset_y = OFFSET * -5;
		}
		else if(gameObject.name == "buttonDecoy") {
			GameManager.instance.sphereDecoyCount = sphereCount;
			offset_y = OFFSET * -6;
		}
		
		// A count of zero uses row 0 for every type, whatever the type's own row is.
		if( sphereCount == 0 ) {
			offset_y = 0;
		}
		
		if( theCount < 10 ) {
			offset_x = OFFSET * theCount;
		}
		else {
			offset_x = OFFSET * 10;
		}
		
		for( int j = 0; j < uvs1.Length; ++j )
		{
			uvs1[ j ] = new Vector2( defaultUVs1[ j ].x, defaultUVs1[ j ].y );
			uvs1[ j ] = new Vector2( uvs1[ j ].x + offset_x, uvs1[ j ].y + offset_y );
		}
		
		mesh1.uv = uvs1;
	}
	
	/// <summary>
	/// 0 hides the dialog box and both button groups; 1 shows the box and the left group. Other
	/// values do nothing.
	/// </summary>
	public void confirmBoxMove( int onScreen ) {
		if(onScreen == 0) {
			confirmBox.transform.localPosition = offScreen;
			confirmButtonsLeft.transform.localPosition = offScreen;
			confirmButtonsRight.transform.localPosition = offScreen;
		}
		else if(onScreen == 1) {
			confirmButtonsLeft.transform.localPosition = leftPos;
			confirmBox.transform.localPosition = new Vector3(0, 1.285914f , -2.5f);
			
			// The right group with the confirm button appears only when money covers unlockCost;
			// otherwise the cantAfford label is shown instead.
			if(GameManager.instance.totalMoneyPoints >= unlockCost ) {
				confirmButtonsRight.transform.localPosition = rightPos;
				
				confirmBox.transform.Find("buy").gameObject.renderer.enabled = true;
				confirmBox.transform.Find("questionBlue").gameObject.renderer.enabled = true;
				confirmBox.transform.Find("cantAfford").gameObject.renderer.enabled = false;
				
				GameObject buttonConfirmGO = confirmButtonsRight.transform.Find("buttonConfirm").gameObject;
				buyConfirm buyConfirmScript = (buyConfirm)buttonConfirmGO.GetComponent( typeof(buyConfirm) );
				// This tells buyConfirm which button's purchase to apply.
				buyConfirmScript.pushedButton = gameObject;
			} else {
				confirmBox.transform.Find("buy").gameObject.renderer.enabled = false;
				confirmBox.transform.Find("questionBlue").gameObject.renderer.enabled = false;
				confirmBox.transform.Find("cantAfford").gameObject.renderer.enabled = true;
				
				confirmButtonsRight.transform.localPosition = offScreen;
			}
		}
	}
	
	public void UpdateMoney() {
		// Redraws the money display from GameManager's current total.
		MP.ShowScore( GameManager.instance.totalMoneyPoints );
	}
}
