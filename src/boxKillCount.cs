/*
 * Shows a number of up to six digits on six child meshes named s1 to s6. It does this by sliding
 * each mesh's texture coordinates sideways along a strip of digit images. Awake hides every digit
 * and keeps a copy of each mesh's starting UVs. ShowScore rebuilds each shown digit's UVs from
 * that copy, so repeated calls never add shifts on top of each other.
 */
using UnityEngine;

public class boxKillCount : MonoBehaviour {
	
	/// <summary>
	/// Horizontal UV step between neighbouring digits on the strip: 26.5 texels of a 512-wide
	/// texture, about 0.0518.
	/// </summary>
	private float OFFSET = 1f/ 512 * 26.5f;
	private GameObject[] digitObjects = new GameObject[6];
	private Mesh[] meshs = new Mesh[6];
	private Vector2[][] uvss = new Vector2[6][];
	private Vector2[][] defaultUVs = new Vector2[6][];

	void Awake ()
	{
		//HIDE ALL DIGITS
		for(int i = 1; i <= 6; i++)
		{
			string digit = i.ToString();
			GameObject digitGo = transform.Find("s"+digit).gameObject;
			digitGo.renderer.enabled = false;
		}

		//LOAD UV
		for(int i = 0; i < 6; i++)
		{
			int digit = i + 1;
			string digitStr = digit.ToString();
			// Index i holds child s(i+1), so index 0 is the rightmost, least significant digit.
			digitObjects[i] = transform.Find("s"+digitStr).gameObject;
			MeshFilter mf = (MeshFilter)digitObjects[i].GetComponent(typeof(MeshFilter));
			meshs[i] = mf.mesh;
			
			uvss[i] = meshs[i].uv;
			defaultUVs[i] = new Vector2[uvss[i].Length];
			for(int j = 0; j < uvss[i].Length; ++j)
			{
				defaultUVs[i][j] = new Vector2(uvss[i][j].x, uvss[i][j].y);
			}
		}
	}

	public void ShowScore( int theScore )
	{
		string scoreStr = theScore.ToString();

		// Digits are stored least significant first so they line up with digitObjects; for 305 the
		// array is {5, 0, 3}.
		int[] digitsArray = new int[scoreStr.Length];
		for(int i = 0; i < scoreStr.Length; ++i)
		{
			string charVal = scoreStr.Substring(scoreStr.Length - i - 1, 1);
			digitsArray[i] = int.Parse(charVal);
		}

		for(int i = 0; i < scoreStr.Length; ++i)
		{
			// Only the first scoreStr.Length children are switched on here; children switched on
			// by an earlier, longer number keep their state.
			digitObjects[i].renderer.enabled = true;
			int digit = digitsArray[i];

			// For digit 7 the shift is 7 × OFFSET, about 0.363.
			float offsetX = OFFSET * digit;
			for(int j = 0; j < uvss[i].Length; ++j)
			{
				// Starting from the saved default UVs keeps each shift absolute rather than
				// cumulative.
				uvss[i][j] = new Vector2(defaultUVs[i][j].x, defaultUVs[i][j].y);
				uvss[i][j] = new Vector2(uvss[i][j].x + offsetX, uvss[i][j].y);
			}

			// Writing the whole array back to the mesh's uv property is what changes what is
			// drawn.
			meshs[i].uv = uvss[i];
		}
	}

	void shiftMeshDigit( float offsetX )
	{

	}

}
