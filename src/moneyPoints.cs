/*
 * Shows GameManager's money total as up to six digits, each drawn on its own child mesh named s1
 * to s6. Awake stores each mesh and a copy of its starting UVs, and caps the total at six digits.
 * Start then calls ShowScore, which picks a digit by sliding each mesh's UVs sideways, and also
 * saves the game.
 */
using UnityEngine;

public class moneyPoints : MonoBehaviour {

	GameObject comma1;
	
	/// <summary>
	/// Each mesh's UVs move sideways by this amount once per unit of the digit's value, so a 7
	/// shifts them by 7*OFFSET = 0.205078125.
	/// </summary>
	float OFFSET = 0.029296875f;
	private GameObject[] digitObjects = new GameObject[6];
	private Mesh[] meshs = new Mesh[6];
	private Vector2[][] uvss = new Vector2[6][];
	private Vector2[][] defaultUVs = new Vector2[6][];

	
	// Use this for initialization
	void Awake () {

		for (int i = 1; i <= 6; i++){
			string num = i.ToString();
			GameObject theDigits = transform.Find("s"+num).gameObject;
			theDigits.renderer.enabled = false;			
		}
		
		for (int i=0; i < 6; i++){
			int n = i+1;
			string num = n.ToString();
			digitObjects[i] = transform.Find("s"+num).gameObject;
			MeshFilter mf = (MeshFilter)digitObjects[i].GetComponent(typeof(MeshFilter));
			// The mesh is kept per digit so that writing its uv array changes only that digit's
			// object.
			meshs[i] = mf.mesh;
			uvss[i] = meshs[i].uv;
			
			// The starting UVs are copied value by value, so every redraw shifts from the same
			// base and shifts do not add up over calls.
			defaultUVs[i] = new Vector2[uvss[i].Length];
			for (int e=0; e < uvss[i].Length; e++){
				defaultUVs[i][e] =  new Vector2( uvss[i][e].x, uvss[i][e].y );
			}

		}

		
		// Capping at 999999 keeps the number within the six digit objects. ShowScore would index
		// past the end of digitObjects if given a longer number.
		if( GameManager.instance.totalMoneyPoints > 999999 ){
			GameManager.instance.totalMoneyPoints = 999999;
		}
		
	}
	
	void Start(){
		ShowScore (GameManager.instance.totalMoneyPoints);
	}

	public void ShowScore(int theScore){		
		
		for (int i = 1; i <= 6; i++){
			string num = i.ToString();
			GameObject theDigits = transform.Find("s"+num).gameObject;
			theDigits.renderer.enabled = false;			
		}

		
		string theString = theScore.ToString();
		
		int [] displayNums;
		displayNums = new int[theString.Length];
		
		// The digits are stored from last to first, so s1 always shows the ones digit. For 1234,
		// displayNums becomes [4,3,2,1]. Only as many meshes as there are digits are turned back
		// on, so 42 lights only s1 and s2.
		for (int i= 0; i < theString.Length; i++){
			string theChar = theString.Substring((theString.Length-i)-1, 1);
			displayNums[i] = int.Parse(theChar);
		}

		for (int i= 0; i < theString.Length; i++){
			digitObjects[i].renderer.enabled = true;
			int num = displayNums[i];
			float offSetUV = OFFSET*num;
			// Each UV is reset to its stored default and then shifted by the digit's offset. Only
			// x changes, and y is kept.
			for (int e=0; e < uvss[i].Length; e++){
				uvss[i][e] = new Vector2( defaultUVs[i][e].x, defaultUVs[i][e].y );
				uvss[i][e] = new Vector2( uvss[i][e].x+offSetUV, uvss[i][e].y );
			}
			
			meshs[i].uv = uvss[i];	
		}			
		
		// Every call to ShowScore saves the game, including the first one from Start.
		GameManager.instance.SaveGame();
	}
	
	void shiftMeshDigit( float offsetX ){
	
	}
	
}
