/*
 * Shows a number of up to six digits on child meshes s1 to s6 by sliding each mesh's UVs. Awake
 * hides every digit except s1 and picks which label to show from the sign of boxSelected. It also
 * caches each digit mesh with a copy of its original UVs. ShowScore indexes those caches, so it
 * must run after Awake.
 */
using UnityEngine;

public class scoreLives : MonoBehaviour {

    GameObject[] digitObjects = new GameObject[6];
    Mesh[] meshs = new Mesh[6];
    Vector2[][] uvss = new Vector2[6][];

    Vector2[][] defaultUVs = new Vector2[6][];
    private float OFFSET = 0.0292968750f;

    GameObject scoreText, scoreCubeText;
   

    float scorePosition;

    void Awake(){
        //diable all before showing score

        for (int i = 2; i <= 6; i++) {
            string str = i.ToString();
            GameObject textMesh1 = transform.Find("s" + str).gameObject;
            textMesh1.renderer.enabled = false;
        }

        scoreText = transform.Find("score").gameObject;
        scoreCubeText = transform.Find("cubes score").gameObject;



        // When boxSelected is zero neither branch runs, so both labels keep their current renderer
        // state.
        if ( GameManager.instance.boxSelected > 0 ) {
            scoreText.renderer.enabled = true;
            scoreCubeText.renderer.enabled = false;
        } else if ( GameManager.instance.boxSelected < 0 ) {
            scoreText.renderer.enabled = false;
            scoreCubeText.renderer.enabled = true;
        }

        for (int i = 0; i < 6; i++) {
            int ii = i + 1;
            string str = ii.ToString();
            digitObjects[i] = transform.Find("s" + str).gameObject;
            MeshFilter filter = (MeshFilter) digitObjects[i].GetComponent(typeof(MeshFilter));
            // Reading MeshFilter.mesh gives this object its own mesh instance, so editing its UVs
            // does not change other objects sharing the asset.
            meshs[i] = filter.mesh;

            uvss[i] = meshs[i].uv;
            defaultUVs[i] = new Vector2[uvss[i].Length];

            for (int j = 0; j < uvss[i].Length; j++) {
                defaultUVs[i][j] = new Vector2(uvss[i][j].x, uvss[i][j].y);
            }
        }
    }//Awake

    public void ShowScore(int theScore) {

        string theScoreString = theScore.ToString();

        // Digits are stored ones-first, so s1 shows the ones digit, and 305 gives [5, 0, 3]. A
        // negative score's minus sign makes int.Parse throw, and a score of more than six digits
        // runs past digitObjects.
        int[] digits = new int[theScoreString.Length];
        for (int i = 0; i < theScoreString.Length; i++) {
            string str = theScoreString.Substring(theScoreString.Length - i - 1, 1);
            digits[i] = int.Parse(str);
        }

        scorePosition = theScoreString.Length - 1;
        // Each extra digit moves both labels down by 0.02624314. For 305 the y becomes -0.1265028
        // - 0.05248628 = -0.17898908.
        scorePosition = scorePosition * 0.02624314f;

        scoreText.transform.localPosition = new Vector3(0.040f, -0.1265028f - scorePosition, 0.0f);
        scoreCubeText.transform.localPosition = new Vector3(0.040f, -0.1265028f - scorePosition, 0.0f);

        for (int i = 0; i < theScoreString.Length; i++) {
            digitObjects[i].renderer.enabled = true;

            int digit = digits[i];

            float initUVx = OFFSET * digit;

             for (int j = 0; j < uvss[i].Length; j++) {
                // Starting from defaultUVs on every call keeps shifts from adding up. Digit 3
                // moves every x by 3 × 0.029296875 = 0.087890625.
                uvss[i][j] = new Vector2(defaultUVs[i][j].x, defaultUVs[i][j].y);
                uvss[i][j] = new Vector2(uvss[i][j].x + initUVx, uvss[i][j].y);
                
            }  

            // Mesh.uv hands out a copy, so the edited array has to be assigned back for the change
            // to show.
            meshs[i].uv = uvss[i];
        }

    }//ShowScore

    private void shiftMeshDigit(float offsetX) { }//shiftMeshDigit



}//scoreLives
