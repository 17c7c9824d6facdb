/*
 * Shows a number on however many child digit meshes the object has, by sliding each mesh's UVs.
 * Awake counts children tagged "digit", sizes the caches to that count, hides every digit, and
 * keeps each mesh plus a copy of its original UVs. ShowScore needs those caches and writes the
 * score ones-first into s1, s2 and so on.
 */
using UnityEngine;

public class scoreParent : MonoBehaviour {

    GameObject[] digitObjects;
    Mesh[] meshs;
    Vector2[][] uvss;

    Vector2[][] defaultUVs;

    int digitCount = 0;
    private float OFFSET = 0.0517578125f;


   

    void Awake(){
        //count all digit objects
        foreach (Transform child in transform) {
            // Each counted child needs a matching child named s1 to sN. If one is missing, Find
            // returns null and the .gameObject access below throws.
            if (child.gameObject.tag == "digit") {
                digitCount++;
            }
        }

        digitObjects = new GameObject[digitCount];
        meshs = new Mesh[digitCount];
        uvss = new Vector2[digitCount][];
        defaultUVs = new Vector2[digitCount][];

        //diable all before showing score
        for (int i = 1; i <= digitCount; i++) {
            string str = i.ToString();
            GameObject textMesh1 = transform.Find("s" + str).gameObject;
            textMesh1.renderer.enabled = false;
        }

        for (int i = 0; i < digitCount; i++) {
            int ii = i + 1;
            string str = ii.ToString();
            digitObjects[i] = transform.Find("s" + str).gameObject;
            MeshFilter filter = (MeshFilter) digitObjects[i].GetComponent(typeof(MeshFilter));
            meshs[i] = filter.mesh;

            uvss[i] = meshs[i].uv;
            defaultUVs[i] = new Vector2[uvss[i].Length];

            for (int j = 0; j < uvss[i].Length; j++) {
                defaultUVs[i][j] = new Vector2(uvss[i][j].x, uvss[i][j].y);
            }
        }
    }


    public void ShowScore(int theScore) {

        string theScoreString = theScore.ToString();

        int[] digits = new int[theScoreString.Length];
        // The ones digit goes to index 0 and so to s1. A score with more digits than digitCount,
        // or with a minus sign, makes this method throw.
        for (int i = 0; i < theScoreString.Length; i++) {
            string str = theScoreString.Substring(theScoreString.Length - i - 1, 1);
            digits[i] = int.Parse(str);
        }

        for (int i = 0; i < theScoreString.Length; i++) {
            digitObjects[i].renderer.enabled = true;

            int digit = digits[i];

            float initUVx = OFFSET * digit;

             for (int j = 0; j < uvss[i].Length; j++) {
                // Resetting from defaultUVs keeps shifts from adding up. Digit 3 moves every x by
                // 3 × 0.0517578125 = 0.1552734375.
                uvss[i][j] = new Vector2(defaultUVs[i][j].x, defaultUVs[i][j].y);
                uvss[i][j] = new Vector2(uvss[i][j].x + initUVx, uvss[i][j].y);
                
             }  
             
            meshs[i].uv = uvss[i];
        }



    }
}
