/*
 * Moves the row of level boxes sideways in steps of 8.1 units and blends the floor and wall
 * colours to match each page. Start places the row at the page for GameManager.boxSelected and
 * sets the scroll limits. Drag begins a slide only when no slide is running, and Update moves it
 * forward each frame. Colours change on shared materials, so every object using them changes too.
 */
using UnityEngine;

public class boxSlider : MonoBehaviour
{
	private Vector3 startPos;
	private Vector3 endPos;
	
	private GameObject floorCube;
	private GameObject wallCube;

	private Color startFloorColor;
	private Color endFloorColor;
	private Color startWallColor;
	private Color endWallColor;
	private Color startFloorSpec;
	private Color endFloorSpec;
	private Color startWallSpec;
	private Color endWallSpec;

	private Color setFloorSpec;
	private Color setWallSpec;


	/// <summary>
	/// "static" means idle. Drag starts a slide only in this state, so drag frames that come during
	/// a slide are ignored.
	/// </summary>
	private string dir = "static";
	/// <summary>
	/// Progress of the current slide, from 0 to 1; 1 means no slide is running.
	/// </summary>
	private float p = 1;

	private float maxScroll;
	private float minScroll;

	void Start()
	{
		// Time.deltaTime is scaled by this value, so a zero time scale would stop slides from
		// moving.
		Time.timeScale = 1;



		// Box 3 sits at -16.2 and box 4 at -24.3, while the negative box sits at +8.1. Any other
		// value shows the page at 0.
		if(GameManager.instance.boxSelected == 2){
			transform.position = new Vector3(-8.1f,0,transform.position.z);
		}
		else if(GameManager.instance.boxSelected == 3){
			transform.position = new Vector3(-16.2f,0,transform.position.z);
		}
		else if(GameManager.instance.boxSelected == 4){
			transform.position = new Vector3(-24.3f,0,transform.position.z);
		}
		else if(GameManager.instance.boxSelected == -1){
			transform.position = new Vector3(8.1f,0,transform.position.z);
		}
		else{
			transform.position = new Vector3(0,0,transform.position.z);
		}
		
		floorCube = transform.Find("floorCube").gameObject;
		wallCube = transform.Find("wallCube").gameObject;



		// The page at -24.3 can be reached only once level 30 has stars; otherwise left moves stop
		// at -16.2.
		if(GameManager.instance.LevelStars[30] == 0){
			maxScroll = -16.2f;
		}
		else{
			maxScroll = -24.3f;
		}


		if(GameManager.instance.LevelStars[20] == 0){
			minScroll = 8.1f;
		}
		else{
			minScroll = 8.1f;
		}
	}

	void Update()
	{
		if(p < 1){
			// A rise of 2*deltaTime makes a slide last about half a second; at 60 fps p grows by
			// about 0.033 per frame.
			p += 2*Time.deltaTime;
			if(p >= 1){
				
				p = 1;
				dir = "static";
				// Snaps exactly to the target, so the blend cannot leave the row off the 8.1 grid.
				transform.position = endPos;
				
			}
			else{
				// A linear blend: at p 0.5, a slide from 0 to -8.1 is at -4.05.
				transform.position = p * (endPos-startPos) + startPos;
				floorCube.renderer.sharedMaterial.color = p * (endFloorColor-startFloorColor) + startFloorColor;
				wallCube.renderer.sharedMaterial.color = p * (endWallColor-startWallColor) + startWallColor;
				setFloorSpec = p * (endFloorSpec-startFloorSpec) + startFloorSpec;
				setWallSpec = p * (endWallSpec-startWallSpec) + startWallSpec;
				floorCube.renderer.sharedMaterial.SetColor("_SpecColor", setFloorSpec);
				wallCube.renderer.sharedMaterial.SetColor("_SpecColor", setWallSpec);
			}
		}
		
	}
	
	public void Drag(string indir){
		
		if(indir == "right" && dir == "static"){
			// At x 8.1 or more, a right drag does nothing.
			if(transform.position.x < minScroll){
				p = 0;
				dir = "right";
				
				startPos = transform.position;
				endPos = new Vector3(transform.position.x + 8.1f, transform.position.y, transform.position.z);
				startFloorColor = floorCube.renderer.sharedMaterial.color;
				startWallColor = wallCube.renderer.sharedMaterial.color;
				startFloorSpec = floorCube.renderer.sharedMaterial.GetColor("_SpecColor");
				startWallSpec = wallCube.renderer.sharedMaterial.GetColor("_SpecColor");


				// Rounding matches float positions that are multiples of 8.1: -8.1 rounds to -8,
				// -16.2 to -16 and -24.3 to -24. Each case picks the colours for the page at
				// startPos.x + 8.1. If no case matches, the end colours from the last slide are
				// used again.
				if(Mathf.Round(startPos.x) == -8.0f){
					endFloorColor = new Color(0.7451f, 0.72941f, 0.8f);
					endWallColor = new Color(0.55f, 0.5294f, 0.62f);
					endFloorSpec = new Color(1, 1, 1);
					endWallSpec = new Color(1, 1, 1);
				}
				else if(Mathf.Round(startPos.x) == -16.0f){
					endFloorColor = new Color(0.157f, 0.149f, 0.162f);
					endWallColor = new Color(0.125f, 0.114f, 0.126f);
					endFloorSpec = new Color(0.407f, 0.4f, 0.407f);
					endWallSpec = new Color(0.265f, 0.256f, 0.265f);
				}
				else if(Mathf.Round(startPos.x) == -24.0f){
					endFloorColor = new Color(0.78431f, 0.592157f, 0.2f);
					endWallColor = new Color(0.78431f, 0.580392f, 0.1686274f);
					endFloorSpec = new Color(0.78431f, 0.619608f, 0.294117f);
					endWallSpec = new Color(0.78431f, 0.619608f, 0.294117f);
				}
				else if(Mathf.Round(startPos.x) == 0.0f){
					endFloorColor = new Color(0.7451f, 0.72941f, 0.8f);
					endWallColor = new Color(0.55f, 0.5294f, 0.62f);
					endFloorSpec = new Color(1, 1, 1);
					endWallSpec = new Color(1, 1, 1);
				}

				
			}
		}
		else if(indir == "left" && dir == "static"){
			if(transform.position.x > maxScroll){
				p = 0;
				dir = "left";
				startPos = transform.position;
				endPos = new Vector3(transform.position.x - 8.1f, transform.position.y, transform.position.z);
				startFloorColor = floorCube.renderer.sharedMaterial.color;
				startWallColor = wallCube.renderer.sharedMaterial.color;
				startFloorSpec = floorCube.renderer.sharedMaterial.GetColor("_SpecColor");
				startWallSpec = wallCube.renderer.sharedMaterial.GetColor("_SpecColor");


				// Left moves pick the colours for the page at startPos.x - 8.1; starting at 0
				// fades to the dark set for the page at -8.1.
				if(Mathf.Round(startPos.x) == 0.0f){
					endFloorColor = new Color(0.157f, 0.149f, 0.162f);
					endWallColor = new Color(0.125f, 0.114f, 0.126f);
					endFloorSpec = new Color(0.407f, 0.4f, 0.407f);
					endWallSpec = new Color(0.265f, 0.256f, 0.265f);
				}
				else if(Mathf.Round(startPos.x) == -8.0f){
					endFloorColor = new Color(0.78431f, 0.592157f, 0.2f);
					endWallColor = new Color(0.78431f, 0.580392f, 0.1686274f);
					endFloorSpec = new Color(0.78431f, 0.619608f, 0.294117f);
					endWallSpec = new Color(0.78431f, 0.619608f, 0.294117f);
				}
				else if(Mathf.Round(startPos.x) == -16.0f){
					endFloorColor = new Color(0.349f, 0.0392f, 0.0392f);
					endWallColor = new Color(0.349f, 0.0392f, 0.0392f);
					endFloorSpec = new Color(0.5f, 0.1098f, 0.1098f);
					endWallSpec = new Color(0.5f, 0.1098f, 0.1098f);
				}
				else if(Mathf.Round(startPos.x) == 8.0f){
					endFloorColor = new Color(0.7451f, 0.72941f, 0.8f);
					endWallColor = new Color(0.55f, 0.5294f, 0.62f);
					endFloorSpec = new Color(1, 1, 1);
					endWallSpec = new Color(1, 1, 1);
				}

				
			}
		}
		

	}






}
