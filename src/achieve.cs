/*
 * Shows a popup badge and title for each achievement earned for the first time, one popup at a
 * time. showAchievement records the earned flag in GameManager.instance.Achievements and appends
 * new numbers to achievementQueue. The FadeAchievement coroutine shows the head of the queue for
 * five seconds, removes it and then starts itself again for the next entry. Each popup picks its
 * badge by shifting the badge mesh's UVs away from the copy that Start saved. It also moves the
 * badge and the text object between fixed onscreen and offscreen positions. Start must run before
 * showAchievement, because Start finds the mesh and the text object.
 */
using UnityEngine;
using System.Collections;

public class achieve : MonoBehaviour {
	/// <summary>
	/// Working UV array; ShiftMesh refills it from defaultUVs1 on each call, so offsets never add
	/// up across popups.
	/// </summary>
	private Vector2[] uvs1;
	private Vector2[] defaultUVs1;
	private Mesh mesh1;
	
	private string achieveText;
	GameObject achievementTextGO;
	
	/// <summary>
	/// One step of the badge grid in UV units: FadeAchievement moves right by column times OFFSET
	/// and down by row times OFFSET.
	/// </summary>
	float OFFSET = 0.06347656f;
	Vector3 onscreen = new Vector3(0, 1.435f, -2.5f);
	Vector3 offscreen = new Vector3(0, 1.7f, -2.5f);
	Vector3 onscreenText = new Vector3(0.3627989f, 0.9004101f, 0);
	Vector3 offscreenText = new Vector3(0.3627989f, 1.7f, 0);
	
	/// <summary>
	/// Pending achievement numbers, stored boxed as objects. Index 0 is the popup on screen while
	/// one runs, so a count of 1 right after an add means nothing was showing.
	/// </summary>
	ArrayList achievementQueue = new ArrayList();
	
	// Use this for initialization
	void Start () {
		MeshFilter mf1 = (MeshFilter) transform.Find("achievementBadge").gameObject.GetComponent(typeof(MeshFilter));
        mesh1 = mf1.mesh;

        // Store the default UVs.
        uvs1 = mesh1.uv;
        defaultUVs1 = new Vector2[uvs1.Length];
        for (int i = 0; i < uvs1.Length; i++)
        {
            defaultUVs1[i] = new Vector2(uvs1[i].x, uvs1[i].y);
        }
		
		achievementTextGO = GameObject.FindGameObjectWithTag("achievementText");
		
		transform.position = offscreen;
		achievementTextGO.transform.position = offscreenText;
		
		// Taller aspect ratios move the text left. A 1024 by 768 screen gives 768/1024 = 0.75,
		// which meets 0.74 and uses x 0.318. A 1136 by 640 screen gives about 0.56 and keeps x
		// 0.363.
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		
		if(screenHeight/screenWidth >= 0.74f) {
			onscreenText = new Vector3(0.3181953f, 0.9004101f, 0);
		}
	}
	
	/// <summary>
	/// An achievement already stored as 1 is neither queued nor shown again, so repeated calls for
	/// one number produce a single popup. The flag is written to 1 in every case. A coroutine
	/// starts only when the new entry is alone in the queue; otherwise the running coroutine
	/// reaches it later.
	/// </summary>
	public void showAchievement(int achieveNum) {
		bool isNew = GameManager.instance.Achievements[achieveNum] != 1;
		if(isNew) {
			achievementQueue.Add(achieveNum);
		}
		GameManager.instance.Achievements[achieveNum] = 1;
		
		if(isNew && achievementQueue.Count == 1) {
			StartCoroutine(FadeAchievement((int)achievementQueue[0]));
		}
	}
	
	/// <summary>
	/// Numbers 1 to 30 fill three rows of ten cells, and 31 to 42 fill rows 3 to 8 with two cells
	/// each. For example, 27 gives column 6, row 2, so ShiftMesh(6*OFFSET, -2*OFFSET). A number
	/// outside 1 to 42 matches no branch and keeps the text and badge from the previous popup.
	/// </summary>
	IEnumerator FadeAchievement(int achieveNum) {
		if(achieveNum == 1) {
			achieveText = "The Boomer";
			ShiftMesh(0*OFFSET, 0*OFFSET);
		}
		else if(achieveNum == 2) {
			achieveText = "The Heavy Weight";
			ShiftMesh(1*OFFSET, 0*OFFSET);
		}
		else if(achieveNum == 3) {
			achieveText = "The Sniper";
			ShiftMesh(2*OFFSET, 0*OFFSET);
		}
		else if(achieveNum == 4) {
			achieveText = "The FriDge";
			ShiftMesh(3*OFFSET, 0*OFFSET);
		}
		else if(achieveNum == 5) {
			achieveText = "The JilteD Lover";
			ShiftMesh(4*OFFSET, 0*OFFSET);
		}
		else if(achieveNum == 6) {
			achieveText = "The BluebirD";
			ShiftMesh(5*OFFSET, 0*OFFSET);
		}
		else if(achieveNum == 7) {
			achieveText = "The Rookie";
			ShiftMesh(6*OFFSET, 0*OFFSET);
		}
		else if(achieveNum == 8) {
			achieveText = "The Pro";
			ShiftMesh(7*OFFSET, 0*OFFSET);
		}
		else if(achieveNum == 9) {
			achieveText = "The Star";
			ShiftMesh(8*OFFSET, 0*OFFSET);
		}
		else if(achieveNum == 10) {
			achieveText = "The Collector";
			ShiftMesh(9*OFFSET, 0*OFFSET);
		}
		
		else if(achieveNum == 11) {
			achieveText = "The First Timer";
			ShiftMesh(0*OFFSET, -1f*OFFSET);
		}
		else if(achieveNum == 12) {
			achieveText = "The General";
			ShiftMesh(1*OFFSET, -1f*OFFSET);
		}
		else if(achieveNum == 13) {
			achieveText = "The Veteran";
			ShiftMesh(2*OFFSET, -1f*OFFSET);
		}
		else if(achieveNum == 14) {
			achieveText = "The Perfectionist";
			ShiftMesh(3*OFFSET, -1f*OFFSET);
		}
		else if(achieveNum == 15) {
			achieveText = "The Newbie";
			ShiftMesh(4*OFFSET, -1f*OFFSET);
		}
		else if(achieveNum == 16) {
			achieveText = "The Hunter";
			ShiftMesh(5*OFFSET, -1f*OFFSET);
		}
		else if(achieveNum == 17) {
			achieveText = "The Cleaner";
			ShiftMesh(6*OFFSET, -1f*OFFSET);
		}
		else if(achieveNum == 18) {
			achieveText = "The Terminator";
			ShiftMesh(7*OFFSET, -1f*OFFSET);
		}
		else if(achieveNum == 19) {
			achieveText = "The DaviD";
			ShiftMesh(8*OFFSET, -1f*OFFSET);
		}
		else if(achieveNum == 20) {
			achieveText = "The Giant Slayer";
			ShiftMesh(9*OFFSET, -1f*OFFSET);
		}
		
		else if(achieveNum == 21) {
			achieveText = "Killer Combo";
			ShiftMesh(0*OFFSET, -2f*OFFSET);
		}
		else if(achieveNum == 22) {
			achieveText = "Uber Combo";
			ShiftMesh(1*OFFSET, -2f*OFFSET);
		}
		else if(achieveNum == 23) {
			achieveText = "EnDless Combo";
			ShiftMesh(2*OFFSET, -2f*OFFSET);
		}
		else if(achieveNum == 24) {
			achieveText = "The Magic Bullet";
			ShiftMesh(3*OFFSET, -2f*OFFSET);
		}
		else if(achieveNum == 25) {
			achieveText = "The Quigley";
			ShiftMesh(4*OFFSET, -2f*OFFSET);
		}
		
		else if(achieveNum == 26) {
			achieveText = "The Lone Gunmen";
			ShiftMesh(5*OFFSET, -2f*OFFSET);
		}
		else if(achieveNum == 27) {
			achieveText = "For A Rainy Day";
			ShiftMesh(6*OFFSET, -2f*OFFSET);
		}
		else if(achieveNum == 28) {
			achieveText = "Within An Inch";
			ShiftMesh(7*OFFSET, -2f*OFFSET);
		}
		else if(achieveNum == 29) {
			achieveText = "The Snowman";
			ShiftMesh(8*OFFSET, -2f*OFFSET);
		}
		else if(achieveNum == 30) {
			achieveText = "Love Hurts";
			ShiftMesh(9*OFFSET, -2f*OFFSET);
		}
		
		
		else if(achieveNum == 31) {
			achieveText = "The Newton";
			ShiftMesh(0*OFFSET, -3f*OFFSET);
		}
		else if(achieveNum == 32) {
			achieveText = "The TearDrop";
			ShiftMesh(1*OFFSET, -3f*OFFSET);
		}
		
		else if(achieveNum == 33) {
			achieveText = "Empire State";
			ShiftMesh(0*OFFSET, -4f*OFFSET);
		}
		else if(achieveNum == 34) {
			achieveText = "The Lionheart";
			ShiftMesh(1*OFFSET, -4f*OFFSET);
		}
		
		else if(achieveNum == 35) {
			achieveText = "The Joe Banks";
			ShiftMesh(0*OFFSET, -5f*OFFSET);
		}
		else if(achieveNum == 36) {
			achieveText = "The King Slayer";
			ShiftMesh(1*OFFSET, -5f*OFFSET);
		}
		
		else if(achieveNum == 37) {
			achieveText = "Monument-al";
			ShiftMesh(0*OFFSET, -6f*OFFSET);
		}
		else if(achieveNum == 38) {
			achieveText = "The Pharaoh";
			ShiftMesh(1*OFFSET, -6f*OFFSET);
		}
		
		else if(achieveNum == 39) {
			achieveText = "The Millionaire";
			ShiftMesh(0*OFFSET, -7f*OFFSET);
		}
		else if(achieveNum == 40) {
			achieveText = "The HunDreDaire";
			ShiftMesh(1*OFFSET, -7f*OFFSET);
		}
		
		else if(achieveNum == 41) {
			achieveText = "The Firefighter";
			ShiftMesh(0*OFFSET, -8f*OFFSET);
		}
		else if(achieveNum == 42) {
			achieveText = "The Survivor";
			ShiftMesh(1*OFFSET, -8f*OFFSET);
		}
		
		AudioManager.instance.playAchievementSound();
		
		achievementTextGO.guiText.text = achieveText;
		
		transform.localPosition = onscreen;
		achievementTextGO.transform.position = onscreenText;
		
		yield return new WaitForSeconds(5);
		
		transform.localPosition = offscreen;
		achievementTextGO.transform.position = offscreenText;
		
		// Removing the shown entry before checking the count keeps the queue head equal to the
		// popup on screen. The next entry then starts its own five-second run.
		achievementQueue.RemoveAt(0);
		
		if(achievementQueue.Count > 0) {
			StartCoroutine(FadeAchievement((int)achievementQueue[0]));
		}
	}
	
	/// <summary>
	/// Rebuilds every UV from the saved defaults plus the offset, so the result depends only on the
	/// arguments. Writing the array back through mesh1.uv is what updates the mesh.
	/// </summary>
	void ShiftMesh(float xOffset, float yOffset)
    {
        for (int i = 0; i < uvs1.Length; i++)
        {
            uvs1[i] = new Vector2(defaultUVs1[i].x, defaultUVs1[i].y);
            uvs1[i] = new Vector2(uvs1[i].x + xOffset, uvs1[i].y + yOffset);
        }
        // Assign our mesh's new UVs.
        mesh1.uv = uvs1;
    }
}
