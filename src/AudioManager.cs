/*
 * Central sound player kept alive across scene loads. Other scripts reach it through a lazily
 * found static instance. Awake binds one child object per sound by exact child name, and also
 * loads the saved audio setting, which Start applies. Sounds with three variants cycle through
 * them with a counter per group. Some groups skip a variant that is still playing instead of
 * restarting it.
 */
using System.Reflection;
using UnityEngine;

public class AudioManager : MonoBehaviour {
	
	private static AudioManager l_Instance = null;
	
	/// <summary>
	/// The first access searches the scene for an AudioManager and caches it. If none exists, a new
	/// "Audio Manager" object is created with one child per sound field, each with an AudioSource
	/// and no clip, so that its Awake finds them and the sounds play silently.
	/// </summary>
	public static AudioManager instance{
		get{
			if( l_Instance == null ){
				l_Instance = FindObjectOfType( typeof( AudioManager )) as AudioManager;
				if( l_Instance == null ){
					// The log appears only in the editor while not in play mode. The new object is
					// created in both cases.
					if( Application.isEditor && !Application.isPlaying ){
						Debug.Log("Need an AudioManagerin the scene.");	
					}
					GameObject audioManagerGO = new GameObject("Audio Manager");
					foreach( FieldInfo sound in typeof( AudioManager ).GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic )){
						if( sound.FieldType == typeof( GameObject )){
							new GameObject( sound.Name ).AddComponent( typeof( AudioSource )).transform.parent = audioManagerGO.transform;
						}
					}
					l_Instance = audioManagerGO.AddComponent(typeof( AudioManager )) as AudioManager;
				}
			}
			return l_Instance;
		}
	}
	
	private GameObject achievementSound;
	public GameObject boomExplosionSound;
	private GameObject buttonCancelSound;
	private GameObject buttonSound;
	private GameObject buySound1;
	private GameObject buySound2;
	private GameObject buySound3;
	private GameObject cooldownCompleteSound1;
	private GameObject cooldownCompleteSound2;
	private GameObject cooldownCompleteSound3;
	private GameObject cubeExplosionSound1;
	private GameObject cubeExplosionSound2;
	private GameObject cubeExplosionSound3;
    private GameObject cubeGiantSound1;
	private GameObject cubeGiantSound2;
	private GameObject cubeGiantSound3;
	private GameObject cubeLargeSound1;
	private GameObject cubeLargeSound2;
	private GameObject cubeLargeSound3;
	private GameObject decoyHeartSound;
	private GameObject damageSound1;
	private GameObject damageSound2;
	private GameObject damageSound3;
	private GameObject homingLockSound;
    private GameObject iceCubeSound1;
    private GameObject iceCubeSound2;
    private GameObject iceCubeSound3;
	private GameObject iceStartSound;
	private GameObject lifterSound;
	private GameObject sphereBounceHeavySound1;
	private GameObject sphereBounceHeavySound2;
	private GameObject sphereBounceHeavySound3;
	private GameObject sphereBounceSound1;
	private GameObject sphereBounceSound2;
	private GameObject sphereBounceSound3;
	private GameObject sphereLaunchHeavySound;
	private GameObject sphereLaunchSound;
    private GameObject splitterSound;
	private GameObject starBlingSound1;
	private GameObject starBlingSound2;
	private GameObject starBlingSound3;
	private GameObject titleMusic;

	public bool audioOn = true;
	public int audioSet = 1;
	
	private float currentMusicTime;
	
	/// <summary>
	/// Each sound is a child object found by exact name. If a name is missing, Find returns null
	/// and the .gameObject access throws, so every child listed here must exist.
	/// </summary>
	void Awake(){
		achievementSound = transform.Find("achievementSound").gameObject;
		boomExplosionSound = transform.Find("boomExplosionSound").gameObject;
		buttonCancelSound = transform.Find("buttonCancelSound").gameObject;
		buttonSound = transform.Find("buttonSound").gameObject;
		buySound1 = transform.Find("buySound1").gameObject;
		buySound2 = transform.Find("buySound2").gameObject;
		buySound3 = transform.Find("buySound3").gameObject;
		cooldownCompleteSound1 = transform.Find("cooldownCompleteSound1").gameObject;
		cooldownCompleteSound2 = transform.Find("cooldownCompleteSound2").gameObject;
		cooldownCompleteSound3 = transform.Find("cooldownCompleteSound3").gameObject;
		cubeExplosionSound1 = transform.Find("cubeExplosionSound1").gameObject;
		cubeExplosionSound2 = transform.Find("cubeExplosionSound2").gameObject;
		cubeExplosionSound3 = transform.Find("cubeExplosionSound3").gameObject;
		cubeGiantSound1 = transform.Find("cubeGiantSound1").gameObject;
		cubeGiantSound2 = transform.Find("cubeGiantSound2").gameObject;
		cubeGiantSound3 = transform.Find("cubeGiantSound3").gameObject;
		cubeLargeSound1 = transform.Find("cubeLargeSound1").gameObject;
		cubeLargeSound2 = transform.Find("cubeLargeSound2").gameObject;
		cubeLargeSound3 = transform.Find("cubeLargeSound3").gameObject;
		decoyHeartSound = transform.Find("decoyHeartSound").gameObject;
		damageSound1 = transform.Find("damageSound1").gameObject;
		damageSound2 = transform.Find("damageSound2").gameObject;
		damageSound3 = transform.Find("damageSound3").gameObject;
		homingLockSound = transform.Find("homingLockSound").gameObject;
        iceCubeSound1 = transform.Find("iceCubeSound1").gameObject;
        iceCubeSound2 = transform.Find("iceCubeSound2").gameObject;
        iceCubeSound3 = transform.Find("iceCubeSound3").gameObject;
		iceStartSound = transform.Find("iceStartSound").gameObject;
		lifterSound = transform.Find("lifterSound").gameObject;
		sphereBounceHeavySound1 = transform.Find("sphereBounceHeavySound1").gameObject;
		sphereBounceHeavySound2 = transform.Find("sphereBounceHeavySound2").gameObject;
		sphereBounceHeavySound3 = transform.Find("sphereBounceHeavySound3").gameObject;
		sphereBounceSound1 = transform.Find("sphereBounceSound1").gameObject;
		sphereBounceSound2 = transform.Find("sphereBounceSound2").gameObject;
		sphereBounceSound3 = transform.Find("sphereBounceSound3").gameObject;
		sphereLaunchHeavySound = transform.Find("sphereLaunchHeavySound").gameObject;
		sphereLaunchSound = transform.Find("sphereLaunchSound").gameObject;
        splitterSound = transform.Find("splitterSound").gameObject;
		starBlingSound1 = transform.Find("starBlingSound1").gameObject;
		starBlingSound2 = transform.Find("starBlingSound2").gameObject;
		starBlingSound3 = transform.Find("starBlingSound3").gameObject;
		titleMusic = transform.Find("titleMusic").gameObject;
		
		// audioSet defaults to 1 (on) when it has never been saved. Otherwise the saved value wins
		// over the inspector value.
		if( !PlayerPrefs.HasKey("audioSet") ){
			audioSet = 1;
		} else {
			audioSet = PlayerPrefs.GetInt("audioSet");
		}
	}
	
	void Start () {
		// The manager is kept across scene loads, so the round-robin counters and audio setting
		// persist between levels.
		DontDestroyOnLoad(gameObject);

        // Set Audio Settings
        SetAudio(audioSet);
	}

    /// <summary>
    /// Three modes: 1 sets full volume and starts title music; 0 mutes everything through the
    /// global AudioListener volume; 2 keeps full volume but stops title music, leaving effects
    /// only. Any other value changes nothing, but the current audioSet is still saved.
    /// </summary>
    public void SetAudio(int toggler)
    {
        if (toggler == 1) // on
        {
            AudioListener.volume = 1.0f;
            titleMusic.audio.Play();
            audioSet = 1;
        }
        else if (toggler == 0) // off
        {
            AudioListener.volume = 0.0f;
            audioSet = 0;
        }
        else if (toggler == 2)
        {
            AudioListener.volume = 1.0f; // SFX only
            titleMusic.audio.Stop();
            audioSet = 2;
        }

        audioOn = audioSet != 0;

        // The chosen mode is saved, so the next Awake restores it.
        PlayerPrefs.SetInt("audioSet", audioSet);
    }


	
	public void playAchievementSound(){
		achievementSound.audio.Play();
	}
	public void playBoomExplosionSound(){
		boomExplosionSound.audio.Play();
	}
	public void playButtonCancelSound(){
		buttonCancelSound.audio.Play();
	}
	public void playButtonSound(){
		buttonSound.audio.Play();
	}
	public void playDecoyHeartSound(){
		decoyHeartSound.audio.Play();
	}
	public void playHomingLockSound(){
		homingLockSound.audio.Play();
	}
	public void playIceStartSound(){
		iceStartSound.audio.Play();
	}
	public void playLifterSound(){
		lifterSound.audio.Play();
	}
	public void playSphereLaunchHeavySound(){
		sphereLaunchHeavySound.audio.Play();
	}
	public void playSphereLaunchSound(){
		sphereLaunchSound.audio.Play();
	}
	public void playSplitterSound(){
		splitterSound.audio.Play();
	}
	
	/// <summary>
	/// Round robin: each call plays variant 1, 2, then 3 and wraps back to 1. For example, four
	/// calls play 1, 2, 3 and then 1 again.
	/// </summary>
	private int cubeExplosionNum = 1;
	public void playCubeExplosionSound(){
		
		if( cubeExplosionNum == 1 ){
			cubeExplosionSound1.audio.Play();
		} else if( cubeExplosionNum == 2 ){
			cubeExplosionSound2.audio.Play();
		} else if( cubeExplosionNum == 3 ){
			cubeExplosionSound3.audio.Play();
		} 
		
		cubeExplosionNum += 1;
		if( cubeExplosionNum > 3 ){
			cubeExplosionNum = 1;
		}
	}
	
	
	private int cubeGiantNum = 1;
	public void playCubeGiantSound( float soundVolume, bool isPitched ){
		
		// A variant that is still playing is skipped instead of restarted. The counter still
		// advances, so that call plays nothing. Volume is set on the source itself, so it stays
		// for later plays of that variant.
		if( cubeGiantNum == 1 && !cubeGiantSound1.audio.isPlaying ){
			cubeGiantSound1.audio.volume = soundVolume;
			cubeGiantSound1.audio.Play();
		} else if( cubeGiantNum == 2 && !cubeGiantSound2.audio.isPlaying ){
			cubeGiantSound2.audio.volume = soundVolume;
			cubeGiantSound2.audio.Play();
		} else if( cubeGiantNum == 3 && !cubeGiantSound3.audio.isPlaying ){
			cubeGiantSound3.audio.volume = soundVolume;
			cubeGiantSound3.audio.Play();
		} 
		
		cubeGiantNum += 1;
		if( cubeGiantNum > 3 ){
			cubeGiantNum = 1;
		}
	}
	
	private int cubeLargeNum = 1;
	/// <summary>
	/// Same skip-if-playing rule as the giant cubes. If cubeLargeNum is 2 and variant 2 is still
	/// sounding, nothing plays and the next call tries variant 3. The level boxes call this with
	/// 0.3 and then 0.1 for their echo.
	/// </summary>
	public void playCubeLargeSound( float soundVolume ){
		
		if( cubeLargeNum == 1 && !cubeLargeSound1.audio.isPlaying ){
			cubeLargeSound1.audio.volume = soundVolume;
			cubeLargeSound1.audio.Play();
		} else if( cubeLargeNum == 2 && !cubeLargeSound2.audio.isPlaying ){
			cubeLargeSound2.audio.volume = soundVolume;
			cubeLargeSound2.audio.Play();
		} else if( cubeLargeNum == 3 && !cubeLargeSound3.audio.isPlaying ){
			cubeLargeSound3.audio.volume = soundVolume;
			cubeLargeSound3.audio.Play();
		}
		
		cubeLargeNum += 1;
		if( cubeLargeNum > 3 ){
			cubeLargeNum = 1;
		}
	}
	
	private int damageNum = 1;
	public void playDamageSound(){
		
		if( damageNum == 1 ){
			damageSound1.audio.Play();
		} else if( damageNum == 2 ){
			damageSound2.audio.Play();
		} else if( damageNum == 3 ){
			damageSound3.audio.Play();
		} 
		
		damageNum += 1;
		if( damageNum > 3 ){
			damageNum = 1;
		}
	}
	
	private int iceCubeNum = 1;
	public void playIceCubeSound()
    {

        if( iceCubeNum == 1 ){
        	iceCubeSound1.audio.Play();
        } else if( iceCubeNum == 2 ){
        	iceCubeSound2.audio.Play();
        } else if( iceCubeNum == 3 ){
        	iceCubeSound3.audio.Play();
        } 

        iceCubeNum += 1;
        if( iceCubeNum > 3 ){
        	iceCubeNum = 1;
        }
	}


    private int sphereBounceHeavyNum = 1;
    public void playSphereBounceHeavySound() {
        if (sphereBounceHeavyNum == 1) {
            sphereBounceHeavySound1.audio.Play();
        } else if (sphereBounceHeavyNum == 2) {
            sphereBounceHeavySound2.audio.Play();
        } else if (sphereBounceHeavyNum == 3) {
            sphereBounceHeavySound3.audio.Play();
        }
		
        sphereBounceHeavyNum += 1;
        if (sphereBounceHeavyNum > 3) {
            sphereBounceHeavyNum = 1;
        }
    }
	
    private int sphereBounceNum = 1;
    public void playSphereBounceSound(){
		
        if( sphereBounceNum == 1 ){
            sphereBounceSound1.audio.Play();
        } else if( sphereBounceNum == 2 ){
            sphereBounceSound2.audio.Play();
        } else if( sphereBounceNum == 3 ){
            sphereBounceSound3.audio.Play();
        } 
		
        sphereBounceNum += 1;
        if( sphereBounceNum > 3 ){
            sphereBounceNum = 1;
        }
    }
	
	private int starBlingNum = 1;
	public void playStarBlingSound(){
		
		// Star bling also skips a variant that is still playing and keeps each source's own
		// volume.
		if( starBlingNum == 1 && !starBlingSound1.audio.isPlaying ){
			starBlingSound1.audio.Play();
		} else if( starBlingNum == 2 && !starBlingSound2.audio.isPlaying ){
			starBlingSound2.audio.Play();
		} else if( starBlingNum == 3 && !starBlingSound3.audio.isPlaying ){
			starBlingSound3.audio.Play();
		}
		
		starBlingNum += 1;
		if( starBlingNum > 3 ){
			starBlingNum = 1;
		}
	}
	
	/// <summary>
	/// 1 starts the title music only if it is not already playing, so it does not restart
	/// mid-track. 0 stops it, and any other value does nothing.
	/// </summary>
	public void playTitleMusic( int toggler ){
		if( toggler == 1 && !titleMusic.audio.isPlaying ){
			titleMusic.audio.Play();
		} else if( toggler == 0 ){
			titleMusic.audio.Stop();
		}
	}
	
	private void OnApplicationPause(bool pauseStatus){
		
	}
	
	private int buyNum = 1;
	public void playBuySound(){
		
		if( buyNum == 1 ){
			buySound1.audio.Play();
		} else if( buyNum == 2 ){
			buySound2.audio.Play();
		} else if( buyNum == 3 ){
			buySound3.audio.Play();
		} 
		
		buyNum += 1;
		if( buyNum > 3 ){
			buyNum = 1;
		}
	}
	
	private int cooldownCompleteNum = 1;
	public void playCooldownCompleteSound(){
		
		if( cooldownCompleteNum == 1 ){
			cooldownCompleteSound1.audio.Play();
		} else if( cooldownCompleteNum == 2 ){
			cooldownCompleteSound2.audio.Play();
		} else if( cooldownCompleteNum == 3 ){
			cooldownCompleteSound3.audio.Play();
		} 
		
		cooldownCompleteNum += 1;
		if( cooldownCompleteNum > 3 ){
			cooldownCompleteNum = 1;
		}
	}
	
}
