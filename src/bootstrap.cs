/*
 * Creates the GameManager and AudioManager from their prefabs only when no object of that name
 * exists, naming them so later lookups find them. It keeps the GameManager across scene loads and
 * then removes itself.
 */
using UnityEngine;

public class bootstrap : MonoBehaviour {
	
	public GameObject GameManager;
	public GameObject AudioManagerz;
	
	void Awake()
	{
		GameObject game = GameObject.Find("GameManager");
		if ( game == null )
		{
			GameObject g = (GameObject)Instantiate(this.GameManager);
			g.name = "GameManager";
			DontDestroyOnLoad(g);
		}
		
		GameObject Audio = GameObject.Find("AudioManager");
		if ( Audio == null )
		{
			GameObject au;
			au = (GameObject)Instantiate(AudioManagerz);
			au.name = "AudioManager";
		}

		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
