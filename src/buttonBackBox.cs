/*
 * Plays its animation on press. On release it plays the button sound, calls GameManager.LoadGame
 * and loads the Title scene.
 */
using UnityEngine;

public class buttonBackBox : MonoBehaviour
{
	void Start()
	{

	}

	void Update(){

	}

	void OnTouchStart(){

		animation.Play();

	}
	
	void OnTouchEnd(){

		AudioManager.instance.playButtonSound();
		GameManager.instance.LoadGame();
		Application.LoadLevel("Title");

	}
	
	void OnTouchDrag(){

	}

}
