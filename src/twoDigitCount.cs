using UnityEngine;

public class twoDigitCount : MonoBehaviour
{
	
	private float OFFSET = 0.051757812f;
	
	private GameObject[] digitObjects = new GameObject[2];
	Mesh[] meshs = new Mesh[2];
	Vector2[][] uvss = new Vector2[2][];
	Vector2[][] defaultUVs = new Vector2[2][];
	
	
	
	void Awake()
	{
		for(int i=1; i<=2; i++){
			string strI = i.ToString();
			GameObject imageOn = transform.Find("s"+strI).gameObject;
			imageOn.renderer.enabled = false;
		}
		
		for(int b=0; b<2; b++){
			
			int evalInt = b+1;
			string strB = evalInt.ToString();
			digitObjects[b] = transform.Find("s"+strB).gameObject;
			
			MeshFilter meshFilter = (MeshFilter)digitObjects[b].GetComponent(typeof(MeshFilter));
			
			meshs[b] = meshFilter.mesh;
			uvss[b] = meshs[b].uv;
			
			// this is the important part, store the OG UV points for faster updates
			defaultUVs[b] = new Vector2[uvss[b].Length];
			for (int i=0; i<uvss[b].Length; i++) {
				defaultUVs[b][i] = new Vector2(uvss[b][i].x, uvss[b][i].y);
			}
			
		}
		
		
		
	}
	
	// the player will call this function to update their score
	public void ShowScore(int theScore){
		
		string strScore = theScore.ToString();
		
		int[] digits = new int[strScore.Length];
		for (int i = 0; i < strScore.Length; i++) {
			string theLetter = strScore.Substring(strScore.Length-i-1,1);
			digits[i] = int.Parse(theLetter);
		}
		
		// a one-digit score hides the second digit that a longer one showed
		digitObjects[1].renderer.enabled = false;
		for(int i=0; i < strScore.Length; i++){
			
			digitObjects[i].renderer.enabled = true;
			
			int curDigit = digits[i];
			float newOFF = OFFSET * curDigit;
			
			
			for (int f=0; f<uvss[i].Length; f++) {
				uvss[i][f] = new Vector2(defaultUVs[i][f].x, defaultUVs[i][f].y);
				uvss[i][f] = new Vector2(uvss[i][f].x + newOFF, uvss[i][f].y);
			}
			
			meshs[i].uv = uvss[i];
			
		}

		
	}
}
