/*
 * Turns pointer input sent by touchManager into game actions: a press stores where it started, a
 * drag turns the camera, and a release that moved less than 20 pixels counts as a tap on the
 * launched sphere. On a tap, a normal sphere splits into two or four fading clones at upgrade
 * levels 2 or 3, and a boom sphere calls boomSphere. Touch 0 is read when any touch exists,
 * otherwise the mouse position.
 */
using UnityEngine;

public class swipePad : MonoBehaviour {
	
	/// <summary>
	/// Last pointer position seen while dragging, overwritten every OnTouchDrag so each call passes
	/// only the movement since the previous one.
	/// </summary>
	private float touchPosHoldx;
	private float touchPosHoldy;
	
	private GameObject mainCameraParent;
	
	private float deltaTouchMag;
	
	/// <summary>
	/// Press position; drags never change it, so OnTouchEnd measures total travel from press to
	/// release.
	/// </summary>
	private Vector3 touchPosHoldVector3;
	
	private Vector3 endPos;
	
	private Vector3 VPTouch;
	
	/// <summary>
	/// Every clone's playerSphere component, rigidbody and collider are used directly, so the
	/// prefab must have all three.
	/// </summary>
	public GameObject splitClone;

	// Use this for initialization
	void Start () {
		// Looked up once by tag; OnTouchDrag needs this object and a mainCamera component on it.
		mainCameraParent = GameObject.FindGameObjectWithTag("mainCameraParent");
	}
	
	/// <summary>
	/// Sent by touchManager when its press ray hits this object's collider.
	/// </summary>
	void OnTouchStart(){
		
		if(Input.touchCount > 0){
				touchPosHoldVector3 = Input.GetTouch(0).position;	
			}else{
				touchPosHoldVector3 = Input.mousePosition;
			}
				
		touchPosHoldx = touchPosHoldVector3.x;
		touchPosHoldy = touchPosHoldVector3.y;
			
	}
		
	void OnTouchEnd(){
		
		if(Input.touchCount > 0){
				endPos = Input.GetTouch(0).position;	
			}else{
				endPos = Input.mousePosition;
			}
		
		// Example: press at (100,100), release at (110,112) gives a magnitude of about 15.6, under
		// 20, so it is a tap.
		Vector3 endDiff = endPos - touchPosHoldVector3;
		deltaTouchMag = endDiff.magnitude;
		
		//if not slide, use as tap
		
		if(deltaTouchMag < 20 && LevelManager.activeSphere != null){
		
			playerSphere activeSphereScript = (playerSphere)LevelManager.activeSphere.GetComponent("playerSphere");
			
			// split normal sphere
			
			if(activeSphereScript.playerType == playerSphere.PlayerType.normal && 
				GameManager.instance.sphereNormalLevel == 2 && 
				activeSphereScript.sphereState == playerSphere.SphereState.launched && 
				!LevelManager.activeSphere.rigidbody.IsSleeping()){
					
					
					// Runs only at level 2 while the sphere is launched and its rigidbody is
					// awake; the original sphere keeps flying.
					AudioManager.instance.playSplitterSound();
					
					Vector3 activeSpherePos =  LevelManager.activeSphere.transform.position;
					Vector3 activeSphereRigidBodyVelocity = LevelManager.activeSphere.rigidbody.velocity;
					
					GameObject splitClone1 = (GameObject)Instantiate(splitClone,activeSpherePos,Quaternion.identity);
					GameObject splitClone2 = (GameObject)Instantiate(splitClone,activeSpherePos,Quaternion.identity);
					
					// The clones spawn at the same point as the original, so collisions between
					// them and the original are switched off; otherwise the overlapping colliders
					// would push each other apart.
					Physics.IgnoreCollision(splitClone1.collider,splitClone2.collider);
					Physics.IgnoreCollision(splitClone1.collider,LevelManager.activeSphere.collider);
					Physics.IgnoreCollision(LevelManager.activeSphere.collider,splitClone2.collider);
					
					
					// Rotating the original velocity keeps its speed; the clones fan out 20
					// degrees to each side about the y axis, with a 7 degree tilt about x.
					splitClone1.rigidbody.velocity = Quaternion.Euler(new Vector3(7,20,0)) * activeSphereRigidBodyVelocity;
					splitClone2.rigidbody.velocity = Quaternion.Euler(new Vector3(7,-20,0)) * activeSphereRigidBodyVelocity;
					
					
					//fade
					
					
					playerSphere splitClone1Script = (playerSphere)splitClone1.GetComponent("playerSphere");
					// Clones are marked launched, which their own fade and later taps may depend
					// on.
					splitClone1Script.sphereState = playerSphere.SphereState.launched;
					splitClone1Script.startFade();
					
					playerSphere splitClone2Script = (playerSphere)splitClone2.GetComponent("playerSphere");
					splitClone2Script.sphereState = playerSphere.SphereState.launched;
					splitClone2Script.startFade();
			}
			
			// Level 3 variant: four clones, with collisions switched off for all ten pairs among
			// the clones and the original.
			if(activeSphereScript.playerType == playerSphere.PlayerType.normal && 
				GameManager.instance.sphereNormalLevel == 3 && 
				activeSphereScript.sphereState == playerSphere.SphereState.launched && 
				!LevelManager.activeSphere.rigidbody.IsSleeping()){
				
					
					AudioManager.instance.playSplitterSound();
					
					Vector3 activeSpherePos =  LevelManager.activeSphere.transform.position;
					Vector3 activeSphereRigidBodyVelocity = LevelManager.activeSphere.rigidbody.velocity;
					
					GameObject splitClone1 = (GameObject)Instantiate(splitClone,activeSpherePos,Quaternion.identity);
					GameObject splitClone2 = (GameObject)Instantiate(splitClone,activeSpherePos,Quaternion.identity);
					GameObject splitClone3 = (GameObject)Instantiate(splitClone,activeSpherePos,Quaternion.identity);
					GameObject splitClone4 = (GameObject)Instantiate(splitClone,activeSpherePos,Quaternion.identity);
					
					
					Physics.IgnoreCollision(splitClone1.collider,splitClone2.collider);
					Physics.IgnoreCollision(splitClone1.collider,LevelManager.activeSphere.collider);
					Physics.IgnoreCollision(LevelManager.activeSphere.collider,splitClone2.collider);
					Physics.IgnoreCollision(LevelManager.activeSphere.collider,splitClone3.collider);
					Physics.IgnoreCollision(LevelManager.activeSphere.collider,splitClone4.collider);
					Physics.IgnoreCollision(splitClone1.collider,splitClone3.collider);
					Physics.IgnoreCollision(splitClone1.collider,splitClone4.collider);
					Physics.IgnoreCollision(splitClone2.collider,splitClone3.collider);
					Physics.IgnoreCollision(splitClone2.collider,splitClone4.collider);
					Physics.IgnoreCollision(splitClone4.collider,splitClone3.collider);
					
					// Inner pair at plus and minus 15 degrees, outer pair at plus and minus 30,
					// with the outer pair tilted more about x.
					splitClone1.rigidbody.velocity = Quaternion.Euler(new Vector3(5,15,0)) * activeSphereRigidBodyVelocity;
					splitClone2.rigidbody.velocity = Quaternion.Euler(new Vector3(5,-15,0)) * activeSphereRigidBodyVelocity;
					splitClone3.rigidbody.velocity = Quaternion.Euler(new Vector3(15,30,0)) * activeSphereRigidBodyVelocity;
					splitClone4.rigidbody.velocity = Quaternion.Euler(new Vector3(15,-30,0)) * activeSphereRigidBodyVelocity;
					
					//fade
					
					
					playerSphere splitClone1Script = (playerSphere)splitClone1.GetComponent("playerSphere");
					splitClone1Script.sphereState = playerSphere.SphereState.launched;
					splitClone1Script.startFade();
					
					playerSphere splitClone2Script = (playerSphere)splitClone2.GetComponent("playerSphere");
					splitClone2Script.sphereState = playerSphere.SphereState.launched;
					splitClone2Script.startFade();
					
					playerSphere splitClone3Script = (playerSphere)splitClone3.GetComponent("playerSphere");
					splitClone3Script.sphereState = playerSphere.SphereState.launched;
					splitClone3Script.startFade();
					
					playerSphere splitClone4Script = (playerSphere)splitClone4.GetComponent("playerSphere");
					splitClone4Script.sphereState = playerSphere.SphereState.launched;
					splitClone4Script.startFade();
						
				
			}
			
			//boom
			
			if(activeSphereScript.playerType == playerSphere.PlayerType.boom && 
				activeSphereScript.sphereState == playerSphere.SphereState.launched && 
				!LevelManager.activeSphere.rigidbody.IsSleeping()){
				
				// A boom sphere detonates at any upgrade level, but only while launched and awake.
				activeSphereScript.boomSphere();
				
			}
			
			//clear active sphere
			
			LevelManager.activeSphere = null;
		
		}
	}
		
	void OnTouchDrag(){	
		
		// doTut is called on every drag frame while the tutorial step stays 13.
		if(LevelManager.tutorialStep == 13){
			GameObject tutorialGO = GameObject.FindGameObjectWithTag("tutorial");
			tutorial tutorialScript = (tutorial)tutorialGO.GetComponent("tutorial");
			tutorialScript.doTut();
		}
		
		if(Input.touchCount > 0){
				VPTouch = Input.GetTouch(0).position;	
			}else{
				VPTouch = Input.mousePosition;
			}
			
		// Deltas are previous minus current, so dragging right or up gives negative values.
		float horizDelta = touchPosHoldx-VPTouch.x;
		float vertDelta = touchPosHoldy-VPTouch.y;
		
		
		mainCamera mainCameraScript = (mainCamera)mainCameraParent.GetComponent("mainCamera");
		mainCameraScript.turnCamera(horizDelta,vertDelta);
		
		
		// Moves the reference point forward so the next drag frame sends only new movement.
		touchPosHoldx = VPTouch.x;
		touchPosHoldy = VPTouch.y;
			
	}
}
