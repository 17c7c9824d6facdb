/*
 * Sets up one achievement tile from inspector flags and shows its title and description when
 * tapped. Start walks the flag chain and takes the first true flag. From that flag it sets the
 * title, description, achievement number and badge cell, using the same number-to-cell layout as
 * achieve.FadeAchievement. The badge cell is chosen by shifting this object's own mesh UVs away
 * from a saved copy. If GameManager.instance.Achievements marks the number as earned, the tile's
 * material becomes cubeMain. When a touch ends, it plays the achievement sound and writes into the
 * two text objects that achieveButton fills with its prompt.
 */
using UnityEngine;

public class achievements : MonoBehaviour {
	//boomer, heavy, sniper, fridge, jilted, bluebird
	//rookie, pro, star, collector
	//first, general, veteran, perfectionist
	//newbie, hunter, cleaner, terminator, david, giant
	//killer combo, uber combo, endless, magic bullet, quigley
	//lone gunmen, for a rainy day, within an inch, snowman, love hurts, newton, teardrop
	//empire state, lionheart, joe banks, king slayer, monument-al, pharaoh
	//millionaire, hundredaire, firefighter, survivor
	
	public bool isBoomer, isHeavy, isSniper, isFridge, isJilted, isBluebird, isRookie, isPro, isStar, isCollector, isFirst, isGeneral, isVeteran, isPerfectionist;
	public bool isNewbie, isHunter, isCleaner, isTerminator, isDavid, isGiant, isKiller, isUber, isEndless, isMagic, isQuigley, isLone, isRainy, isWithin, isSnowman, isHurts, isNewton;
	public bool isTeardrop, isEmpire, isLionheart, isJoe, isKing, isMonument, isPharoah, isMillionaire, isHundredaire, isFirefighter, isSurvivor;
	
	/// <summary>
	/// Assigned only when the achievement is earned; an unearned tile keeps the renderer's existing
	/// material.
	/// </summary>
	public Material cubeMain;
	
	/// <summary>
	/// Same UV bookkeeping as in achieve: defaultUVs1 holds the mesh's starting UVs, and uvs1 is
	/// rebuilt from it on each ShiftMesh call.
	/// </summary>
	private Vector2[] uvs1;
	private Vector2[] defaultUVs1;
	private Mesh mesh1;
	
	/// <summary>
	/// Index into GameManager.instance.Achievements, numbered 1 to 42 in the same order that
	/// achieve.FadeAchievement uses.
	/// </summary>
	private int achieveNum;
	
	private string achieveTitle;
	private string achieveDescription;
	
	/// <summary>
	/// Same grid step value as in achieve. A tile and the popup show the same cell for a number
	/// only while both files use the same OFFSET and the same column and row for that number.
	/// </summary>
	float OFFSET = 0.06347656f;
	private GameObject achievementText1, achievementText2;
	// Use this for initialization
	void Start () {
		// Reads the MeshFilter on this object itself, not on a child as achieve does.
		MeshFilter mf1 = (MeshFilter) gameObject.GetComponent(typeof(MeshFilter));
        mesh1 = mf1.mesh;

        // Store the default UVs.
        uvs1 = mesh1.uv;
        defaultUVs1 = new Vector2[uvs1.Length];
        for (int i = 0; i < uvs1.Length; i++)
        {
            defaultUVs1[i] = new Vector2(uvs1[i].x, uvs1[i].y);
        }
		
		// These two text objects are shared with achieveButton, which writes a prompt into them;
		// tapping a tile replaces that prompt.
		achievementText1 = GameObject.FindGameObjectWithTag("achievementText1");
		achievementText2 = GameObject.FindGameObjectWithTag("achievementText2");
		
		// Rows 0 to 2 hold ten cells each. For instance, isRookie gives achieveNum 7 and
		// ShiftMesh(6*OFFSET, 0), the seventh cell of the first row.
		if(isBoomer) {
			achieveTitle = "The Boomer";
			achieveDescription = "Unlock the Boomer Sphere.";
			achieveNum = 1;
			ShiftMesh(0*OFFSET, 0*OFFSET);
		}
		else if(isHeavy) {
			achieveTitle = "The Heavy Weight";
			achieveDescription = "Unlock the Heavy Sphere.";
			achieveNum = 2;
			ShiftMesh(1*OFFSET, 0*OFFSET);
		}
		else if(isSniper) {
			achieveTitle = "The Sniper";
			achieveDescription = "Unlock the Sniper Sphere.";
			achieveNum = 3;
			ShiftMesh(2*OFFSET, 0*OFFSET);
		}
		else if(isFridge) {
			achieveTitle = "The FriDge";
			achieveDescription = "Unlock the Ice Sphere.";
			achieveNum = 4;
			ShiftMesh(3*OFFSET, 0*OFFSET);
		}
		else if(isJilted) {
			achieveTitle = "The JilteD Lover";
			achieveDescription = "Unlock the Decoy Sphere.";
			achieveNum = 5;
			ShiftMesh(4*OFFSET, 0*OFFSET);
		}
		else if(isBluebird) {
			achieveTitle = "The BluebirD";
			achieveDescription = "Unlock the Splitter Sphere.";
			achieveNum = 6;
			ShiftMesh(5*OFFSET, 0*OFFSET);
		}
		else if(isRookie) {
			achieveTitle = "The Rookie";
			achieveDescription = "Earn 10 stars.";
			achieveNum = 7;
			ShiftMesh(6*OFFSET, 0*OFFSET);
		}
		else if(isPro) {
			achieveTitle = "The Pro";
			achieveDescription = "Earn 30 stars.";
			achieveNum = 8;
			ShiftMesh(7*OFFSET, 0*OFFSET);
		}
		else if(isStar) {
			achieveTitle = "The Star";
			achieveDescription = "Earn 60 stars.";
			achieveNum = 9;
			ShiftMesh(8*OFFSET, 0*OFFSET);
		}
		else if(isCollector) {
			achieveTitle = "The Collector";
			achieveDescription = "Earn 90 stars.";
			achieveNum = 10;
			ShiftMesh(9*OFFSET, 0*OFFSET);
		}
		
		else if(isFirst) {
			achieveTitle = "The First Timer";
			achieveDescription = "Earn 1 perfect star.";
			achieveNum = 11;
			ShiftMesh(0*OFFSET, -1f*OFFSET);
		}
		else if(isGeneral) {
			achieveTitle = "The General";
			achieveDescription = "Earn 4 perfect stars.";
			achieveNum = 12;
			ShiftMesh(1*OFFSET, -1f*OFFSET);
		}
		else if(isVeteran) {
			achieveTitle = "The Veteran";
			achieveDescription = "Earn 10 perfect stars.";
			achieveNum = 13;
			ShiftMesh(2*OFFSET, -1f*OFFSET);
		}
		else if(isPerfectionist) {
			achieveTitle = "The Perfectionist";
			achieveDescription = "Earn 30 perfect stars.";
			achieveNum = 14;
			ShiftMesh(3*OFFSET, -1f*OFFSET);
		}
		else if(isNewbie) {
			achieveTitle = "The Newbie";
			achieveDescription = "Kill 20 Cubes.";
			achieveNum = 15;
			ShiftMesh(4*OFFSET, -1f*OFFSET);
		}
		else if(isHunter) {
			achieveTitle = "The Hunter";
			achieveDescription = "Kill 100 Cubes.";
			achieveNum = 16;
			ShiftMesh(5*OFFSET, -1f*OFFSET);
		}
		else if(isCleaner) {
			achieveTitle = "The Cleaner";
			achieveDescription = "Kill 500 Cubes.";
			achieveNum = 17;
			ShiftMesh(6*OFFSET, -1f*OFFSET);
		}
		else if(isTerminator) {
			achieveTitle = "The Terminator";
			achieveDescription = "Kill 1000 Cubes.";
			achieveNum = 18;
			ShiftMesh(7*OFFSET, -1f*OFFSET);
		}
		else if(isDavid) {
			achieveTitle = "The DaviD";
			achieveDescription = "Defeat a Giant Cube.";
			achieveNum = 19;
			ShiftMesh(8*OFFSET, -1f*OFFSET);
		}
		else if(isGiant) {
			achieveTitle = "The Giant Slayer";
			achieveDescription = "Defeat 10 Giant Cubes.";
			achieveNum = 20;
			ShiftMesh(9*OFFSET, -1f*OFFSET);
		}
		
		else if(isKiller) {
			achieveTitle = "Killer Combo";
			achieveDescription = "Achieve a killer combo.";
			achieveNum = 21;
			ShiftMesh(0*OFFSET, -2f*OFFSET);
		}
		else if(isUber) {
			achieveTitle = "Uber Combo";
			achieveDescription = "Achieve an uber combo.";
			achieveNum = 22;
			ShiftMesh(1*OFFSET, -2f*OFFSET);
		}
		else if(isEndless) {
			achieveTitle = "EnDless Combo";
			achieveDescription = "Achieve an enDless combo.";
			achieveNum = 23;
			ShiftMesh(2*OFFSET, -2f*OFFSET);
		}
		else if(isMagic) {
			achieveTitle = "The Magic Bullet";
			achieveDescription = "Clear a level with one shot.";
			achieveNum = 24;
			ShiftMesh(3*OFFSET, -2f*OFFSET);
		}
		else if(isQuigley) {
			achieveTitle = "The Quigley";
			achieveDescription = "Kill a cube from an increDible Distance.";
			achieveNum = 25;
			ShiftMesh(4*OFFSET, -2f*OFFSET);
		}
		
		else if(isLone) {
			achieveTitle = "The Lone Gunmen";
			achieveDescription = "Complete level 2-7 using only the Normal Sphere.";
			achieveNum = 26;
			ShiftMesh(5*OFFSET, -2f*OFFSET);
		}
		else if(isRainy) {
			achieveTitle = "For A Rainy Day";
			achieveDescription = "Save up 100,000 points.";
			achieveNum = 27;
			ShiftMesh(6*OFFSET, -2f*OFFSET);
		}
		else if(isWithin) {
			achieveTitle = "Within An Inch";
			achieveDescription = "Complete a level with only one life left.";
			achieveNum = 28;
			ShiftMesh(7*OFFSET, -2f*OFFSET);
		}
		else if(isSnowman) {
			achieveTitle = "The Snowman";
			achieveDescription = "Ice 30 cubes in one storm.";
			achieveNum = 29;
			ShiftMesh(8*OFFSET, -2f*OFFSET);
		}
		else if(isHurts) {
			achieveTitle = "Love Hurts";
			achieveDescription = "Complete a level using only the Decoy.";
			achieveNum = 30;
			ShiftMesh(9*OFFSET, -2f*OFFSET);
		}
		
		
		else if(isNewton) {
			// From here on, each pair of achievements shares a row using columns 0 and 1. Newton
			// and Teardrop are on row 3, and the pattern continues to Firefighter and Survivor on
			// row 8.
			achieveTitle = "The Newton";
			achieveDescription = "Earn a perfect star on the apple tree level.";
			achieveNum = 31;
			ShiftMesh(0*OFFSET, -3f*OFFSET);
		}
		else if(isTeardrop) {
			achieveTitle = "The TearDrop";
			achieveDescription = "Earn a perfect star on the waterfall level.";
			achieveNum = 32;
			ShiftMesh(1*OFFSET, -3f*OFFSET);
		}
		
		else if(isEmpire) {
			achieveTitle = "Empire State";
			achieveDescription = "Earn a perfect star on the city level.";
			achieveNum = 33;
			ShiftMesh(0*OFFSET, -4f*OFFSET);
		}
		else if(isLionheart) {
			achieveTitle = "The Lionheart";
			achieveDescription = "Earn a perfect star on the castle level.";
			achieveNum = 34;
			ShiftMesh(1*OFFSET, -4f*OFFSET);
		}
		
		else if(isJoe) {
			achieveTitle = "The Joe Banks";
			achieveDescription = "Earn a perfect star on the volcano level.";
			achieveNum = 35;
			ShiftMesh(0*OFFSET, -5f*OFFSET);
		}
		else if(isKing) {
			achieveTitle = "The King Slayer";
			achieveDescription = "Earn a perfect star on the throne room level.";
			achieveNum = 36;
			ShiftMesh(1*OFFSET, -5f*OFFSET);
		}
		
		else if(isMonument) {
			achieveTitle = "Monument-al";
			achieveDescription = "Earn a perfect star on the Monument Valley level.";
			achieveNum = 37;
			ShiftMesh(0*OFFSET, -6f*OFFSET);
		}
		else if(isPharoah) {
			achieveTitle = "The Pharaoh";
			achieveDescription = "Earn a perfect star on the pyramiDs level.";
			achieveNum = 38;
			ShiftMesh(1*OFFSET, -6f*OFFSET);
		}
		
		else if(isMillionaire) {
			achieveTitle = "The Millionaire";
			achieveDescription = "Earn a total of 1 million points.";
			achieveNum = 39;
			ShiftMesh(0*OFFSET, -7f*OFFSET);
		}
		else if(isHundredaire) {
			achieveTitle = "The HunDreDaire";
			achieveDescription = "Earn 100k points in a level.";
			achieveNum = 40;
			ShiftMesh(1*OFFSET, -7f*OFFSET);
		}
		
		else if(isFirefighter) {
			achieveTitle = "The Firefighter";
			achieveDescription = "Extinguish 10 fire cubes at once.";
			achieveNum = 41;
			ShiftMesh(0*OFFSET, -8f*OFFSET);
		}
		else if(isSurvivor) {
			achieveTitle = "The Survivor";
			achieveDescription = "Survive at least 500 cubes in survival moDe.";
			achieveNum = 42;
			ShiftMesh(1*OFFSET, -8f*OFFSET);
		}
		
		// Earned state is read only here in Start, so an achievement earned while this tile is
		// active does not change its material during that time.
		if(GameManager.instance.Achievements[achieveNum] == 1) {
			renderer.material = cubeMain;
		}
	}
	
	void OnTouchStart() {
	}
	
	/// <summary>
	/// Each tap rewrites both lines with this tile's title and description, whether or not the
	/// achievement is earned.
	/// </summary>
	void OnTouchEnd() {
		AudioManager.instance.playAchievementSound();
		achievementText1.guiText.text = achieveTitle;
		achievementText2.guiText.text = achieveDescription;
	}
	
	void OnTouchDrag() {
	}
	
	/// <summary>
	/// Works the same as achieve.ShiftMesh: every UV is reset to its saved default plus the offset,
	/// so calls don't accumulate, and assigning mesh1.uv applies the result.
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
