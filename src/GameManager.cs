/*
 * Holds the player's progress in memory and moves it to and from PlayerPrefs. Awake calls LoadGame
 * once. The title buttons call SaveGame after changing fields, and call LoadGame again after
 * wiping storage. Per-level stars, scores, achievements and kill counts are stored as pipe-joined
 * strings whose slot 0 is a placeholder, so array index and string position match. Upgrades,
 * currency and control choice are stored as single ints.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	// Manages the current game score
	public int[] LevelStars;
	/// <summary>
	/// LevelStars and PlayerScores get one slot per level, Achievements one per achievement and
	/// KillCounts four. Only slots from 1 upward are loaded or saved, so slot 0 stays zero. With
	/// totalLevels 41 that means levels 1 to 40.
	/// </summary>
	public int[] PlayerScores;
	public int[] Achievements;
	public int[] KillCounts;
	public int boxSelected;
	public int currentBox;
	/// <summary>
	/// Chooses which endless save key SaveEndless and BlankEndlessSave touch; only 1, 2 and 3 have
	/// one.
	/// </summary>
	public int currentLevel;
	public Quaternion calibrationQuat;
	public int tutComplete;
	private string saveGameString;
	private string playerScoresString;
	private string achievementsString;
	private string killCountString;
	public int totalKillCount;
	public int giantKillCount;
	public int totalMoneyPoints=10000;
	public int sphereNormalLevel=1;
	public int sphereBoomCount=-1;
	public int sphereDecoyCount=-1;
	public int sphereHomingCount=-1;
	public int sphereIceCount=-1;
	public int sphereHeavyCount=-1;
	public int smallValue=100;
	public int largeValue=100;
	public int giantValue=100;
	private int totalLevels=41;
	public int totalAchievements=43;
	public int levelStarsMin;
	/// <summary>
	/// 0 is written by the tilt button, 1 by the swipe button and 2 by the invert button; LoadGame
	/// defaults to 1.
	/// </summary>
	public int swipeOrTilt;
	
	// Singleton instance.
	private static GameManager g_Instance = null;
	
	// Singleton accessor.
	public static GameManager instance
	{
		// Finds the component lazily on first use and builds a new object if none exists. Unity
		// runs Awake inside AddComponent, so LoadGame has already run when that reference is
		// returned.
		get
		{
			// If reference not already set....
			if(g_Instance == null)
			{
				// This will return a reference of the first object in scene of type...
				g_Instance = FindObjectOfType(typeof(GameManager)) as GameManager;
				
				if(g_Instance == null)
				{
					// This is will only happen if we are in the editor and try to access the SaveGame object without
					// being in play mode.
					if(Application.isEditor && !Application.isPlaying)
						Debug.LogError("Could not locate a SaveGameMaster object. You have to have exactly one GameMaster in the scene.");
					
					// This line is only reached if a SaveGameMaster is not in the scene already. 
					g_Instance = new GameObject("Game Manager").AddComponent(typeof(GameManager)) as GameManager;
				}
			}
			
			// return reference.
			return g_Instance;
		}
	}
	
	/// <summary>
	/// Fixes the device to landscape-left, keeps the screen from dimming and loads saved data, all
	/// in Awake so it is ready before other scripts' Start.
	/// </summary>
	void Awake()
	{
		iPhoneSettings.screenCanDarken = false;
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = true;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		LoadGame();
	} // End awake
	
	public void LoadGame()
	{

		// Fresh arrays on every call, so a reload after PlayerPrefs.DeleteAll leaves no old values
		// behind.
		LevelStars = new int[totalLevels];
		PlayerScores = new int[totalLevels];
		Achievements = new int[totalAchievements];
		KillCounts = new int[4];
		
		if ( !PlayerPrefs.HasKey("saveGame") ){
			for(int x=1;x<totalLevels;x++){
				LevelStars[x]=0;
			}
		}else{
			saveGameString = PlayerPrefs.GetString("saveGame");
			// The string splits on the pipe character, so "0|3|1" gives level 1 three stars and
			// level 2 one. A string with fewer entries than the loop needs throws on indexing, and
			// a non-numeric entry makes int.Parse throw.
			string[] starSummary = saveGameString.Split("|"[0]);
			for(var y=1;y<totalLevels;y++){
				LevelStars[y]=int.Parse(starSummary[y]);
			}		
		}

		if ( !PlayerPrefs.HasKey("killCounts") ){
			for(int x=1;x<=3;x++){
				KillCounts[x]=0;
			}
		}else{
			killCountString = PlayerPrefs.GetString("killCounts");
			string[] killSummary = killCountString.Split("|"[0]);
			for(var y=1;y<=3;y++){
				KillCounts[y]=int.Parse(killSummary[y]);
			}		
		}
		
		if ( !PlayerPrefs.HasKey("playerScores") ){
			for(int x=1;x<totalLevels;x++){
				PlayerScores[x]=0;
			}
		}else{
			playerScoresString = PlayerPrefs.GetString("playerScores");
			string[] playerScoreSummary = playerScoresString.Split("|"[0]);
			for(var y=1;y<totalLevels;y++){
				PlayerScores[y]=int.Parse(playerScoreSummary[y]);
			}		
		}
		
		if ( !PlayerPrefs.HasKey("achievements") ){
			for(int x=1;x<totalAchievements;x++){
				Achievements[x]=0;
			}
		}else{
			achievementsString = PlayerPrefs.GetString("achievements");
			string[] achievementSummary = achievementsString.Split("|"[0]);
			// Unlike the other loops, this bound comes from the stored string, so a shorter string
			// fills only its own slots; one longer than the array throws.
			for(var y=1;y<achievementSummary.Length;y++){
				Achievements[y]=int.Parse(achievementSummary[y]);
			}		
		}
		
		// trying to get the balls.
		if ( !PlayerPrefs.HasKey("sphereNormalLevel") ){
			sphereNormalLevel = 1;
			sphereBoomCount=-1;
			sphereDecoyCount=-1;
			sphereHeavyCount=-1;
			sphereIceCount=-1;
			sphereHomingCount=-1;
		}else{
			// Only sphereNormalLevel is checked; the other five keys are read with GetInt, which
			// returns 0 for any missing key.
			sphereNormalLevel = PlayerPrefs.GetInt("sphereNormalLevel");
			sphereBoomCount = PlayerPrefs.GetInt("sphereBoomCount");
			sphereDecoyCount = PlayerPrefs.GetInt("sphereDecoyCount");
			sphereHeavyCount = PlayerPrefs.GetInt("sphereHeavyCount");
			sphereIceCount = PlayerPrefs.GetInt("sphereIceCount");
			sphereHomingCount = PlayerPrefs.GetInt("sphereHomingCount");	
		}
		
		if ( !PlayerPrefs.HasKey("swipeOrTilt") ){
			swipeOrTilt = 1;
		}else{
			swipeOrTilt = PlayerPrefs.GetInt("swipeOrTilt");	
		}
		
		// No key check here: GetInt returns 0 when a key is absent. After a fresh start or a wipe
		// these read 0, replacing field initialisers such as 10000.
		totalMoneyPoints=PlayerPrefs.GetInt("totalMoneyPoints");
		totalKillCount=PlayerPrefs.GetInt("totalKillCount");
		giantKillCount=PlayerPrefs.GetInt("giantKillCount");
		
	} // LoadGame
	
	public void SaveGame()
	{
		// just store game state 
		saveGameString="0";
		// Builds the format LoadGame reads: with stars 3 and 1 for levels 1 and 2 the string grows
		// "0", "0|3", "0|3|1". Each pass overwrites the key, so what stays is the string after the
		// last pass.
		for(int x=1;x<totalLevels;x++){
			saveGameString += "|" + LevelStars[x].ToString();
			PlayerPrefs.SetString("saveGame",saveGameString);
		}
			
		// just store game state 
		killCountString="0";
		for(int x=1;x<=3;x++){
			killCountString += "|" + KillCounts[x].ToString();
			PlayerPrefs.SetString("killCounts",killCountString);
		}
			
		// just store game state 
		playerScoresString="0";
		for(int x=1;x<totalLevels;x++){
			playerScoresString += "|" + PlayerScores[x].ToString();
			PlayerPrefs.SetString("playerScores",playerScoresString);
		}
			
		// just store game state 
		achievementsString="0";
		for(int x=1;x<totalAchievements;x++){
			achievementsString += "|" + Achievements[x].ToString();
			PlayerPrefs.SetString("achievements",achievementsString);
		}

		PlayerPrefs.SetInt("totalMoneyPoints",totalMoneyPoints);
		PlayerPrefs.SetInt("totalKillCount",totalKillCount);
		PlayerPrefs.SetInt("giantKillCount",giantKillCount);

		PlayerPrefs.SetInt("sphereBoomCount",sphereBoomCount);
		PlayerPrefs.SetInt("sphereHeavyCount",sphereHeavyCount);
		PlayerPrefs.SetInt("sphereNormalLevel",sphereNormalLevel);
		PlayerPrefs.SetInt("sphereHomingCount",sphereHomingCount);
		PlayerPrefs.SetInt("sphereIceCount",sphereIceCount);
		PlayerPrefs.SetInt("sphereDecoyCount",sphereDecoyCount);
		PlayerPrefs.SetInt("swipeOrTilt",swipeOrTilt);
	} // SaveGame
	
	public void LoadScreen(){
	} // LoadScreen	
	
	/// <summary>
	/// Stores the kill count under a key per level; for any level but 1, 2 or 3 nothing is written.
	/// </summary>
	public void SaveEndless(int endlessKillCount){
		if(currentLevel==1){
			PlayerPrefs.SetInt("endlessSave1",endlessKillCount);
		}else if(currentLevel==2){
			PlayerPrefs.SetInt("endlessSave2",endlessKillCount);
		}else if(currentLevel==3){
			PlayerPrefs.SetInt("endlessSave3",endlessKillCount);
		}	
	} // save endless kill count
	
	/// <summary>
	/// Deletes the same key SaveEndless writes for the current level.
	/// </summary>
	public void BlankEndlessSave(){
		if(currentLevel==1){
			PlayerPrefs.DeleteKey("endlessSave1");
		}else if(currentLevel==2){
			PlayerPrefs.DeleteKey("endlessSave2");
		}else if(currentLevel==3){
			PlayerPrefs.DeleteKey("endlessSave3");
		}

	} // blank saved endless kill count
	
}  
