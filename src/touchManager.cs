/*
 * Finds which object a press lands on by casting a ray up to 100 units from this object's camera.
 * It then routes start, drag and end events to that same object until release, even if the pointer
 * leaves it. Touch 0 is used when any touch exists, and the mouse otherwise.
 */
using UnityEngine;

public class touchManager : MonoBehaviour {

	private GameObject mainCamera;
	
	
	private RaycastHit hit;
	
	private GameObject firstGO;
	
	
	/// <summary>
	/// Rays hit only layers 11 and 12.
	/// </summary>
	private int layerMask = 1 << 11 | 1 << 12;
	
		
	private Ray ray;
	
	private RaycastHit hit2;
	
	private GameObject nextGO;
	
	private Ray ray2;
	
	private bool touchEndSent;
	
	private GameObject flickPadGO;
	private float touchTime;
	
	private Vector3 touchPosition;
	
	
	private Vector2 mousePosHold;
	private Vector2 mousePosCurr;
	
	// Use this for initialization
	void Start () {
	
		this.mainCamera = this.gameObject;
		flickPadGO = GameObject.FindGameObjectWithTag("flickPad");
		
		
		// In the three selection scenes, the HUD camera hits layer 11 only.
		if(this.gameObject.tag == "HudCamera"){
			if(Application.loadedLevelName == "LevelSelect" || Application.loadedLevelName == "LevelSelectEndless" || Application.loadedLevelName == "BoxSelect"){
				layerMask = 1 << 11;
			}
		}
	
	}
	
	
	void Update () {
		
		
		
		//FIX FOR IOS7
		if(Input.touchCount >0){
		
		if (Input.GetTouch (0).phase == TouchPhase.Began) {
			
			ray = mainCamera.camera.ScreenPointToRay(Input.GetTouch(0).position);
					
			
			if(Physics.Raycast (ray, out hit,100,layerMask)){
				
				firstGO = hit.collider.gameObject;
				
				
				// A hit object named flickPad gets a direct OnTouchStart call with time and
				// position, made on the object tagged flickPad. Its later end and drag events
				// still arrive as messages on the hit object.
				if(firstGO.name == "flickPad"){
					touchTime = Time.fixedTime;
					
					touchPosition = Input.GetTouch(0).position;
					
					
					
					flickPad flickPadScript = (flickPad)flickPadGO.GetComponent("flickPad");
					flickPadScript.OnTouchStart(touchTime,touchPosition);
					
				}else{
					firstGO.SendMessage("OnTouchStart");
				}
			}
			
		}
		
		
		// Clearing firstGO stops further drag or end messages until a new press hits something.
		if (Input.GetTouch (0).phase == TouchPhase.Ended && !touchEndSent) {
			
			if(firstGO != null)
				firstGO.SendMessage("OnTouchEnd");
			
			
			firstGO = null;
		}
		
		// Touch drags are sent only in the Moved phase, so a still finger sends nothing.
		if (Input.GetTouch (0).phase == TouchPhase.Moved && firstGO != null) {
			
			firstGO.SendMessage("OnTouchDrag");
			
			
		}
		
		}else{ //1st touch is null so check  for mouse down
		
		if (Input.GetMouseButtonDown (0)) {
			
			mousePosHold = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
			
			ray = mainCamera.camera.ScreenPointToRay(Input.mousePosition);
					
			
			if(Physics.Raycast (ray, out hit,100,layerMask)){
				
				firstGO = hit.collider.gameObject;
				
				
				if(firstGO.name == "flickPad"){
			
					touchTime = Time.fixedTime;		
					touchPosition = mousePosHold;
						
					flickPad flickPadScript = (flickPad)flickPadGO.GetComponent("flickPad");
					flickPadScript.OnTouchStart(touchTime,touchPosition);
					
				}else{
					firstGO.SendMessage("OnTouchStart");
				}
			}
			
		}
		
		if(Input.GetMouseButtonUp(0)){
			
			if(firstGO != null)
				firstGO.SendMessage("OnTouchEnd");
			
			
			firstGO = null;
			
		}
		
		// GetMouseButton is already true on the press frame, so a mouse press sends OnTouchDrag in
		// the same frame as OnTouchStart.
		if(Input.GetMouseButton(0) && firstGO != null){
			
			firstGO.SendMessage("OnTouchDrag");
			
		}
		
		
		}
		
	
	}
	
}
