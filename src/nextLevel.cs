/*
 * A button that plays a click on touch start and loads the next scene asynchronously: level select
 * for levels below 10, otherwise the box select scene.
 */
using UnityEngine;
using System.Collections;

public class nextLevel : MonoBehaviour 
{

						// Use this for initialization
	void Start () 
	{
	
	}

	private void OnTouchStart()
	{
		if(GameManager.instance.currentLevel < 10)
		{
			AudioManager.instance.playButtonSound();

			StartCoroutine(loadLevelSelect());	
		}
		else
		{
			AudioManager.instance.playButtonSound();
			
			StartCoroutine(loadMain());
		}


	}

	private void OnTouchEnd()
	{
		
	}


	IEnumerator loadLevelSelect()
	{

		// A positive currentBox picks the normal level select and a negative one the endless
		// variant; with 0 no scene loads.
		if(GameManager.instance.currentBox > 0)
		{
			AsyncOperation async = Application.LoadLevelAsync("LevelSelect");
			
	
			yield return async;
		}
		else if(GameManager.instance.currentBox < 0)
		{
			AsyncOperation async = Application.LoadLevelAsync("LevelSelectEndless");
			
		
			
			yield return async;
		}
	}
	
	IEnumerator loadMain()
	{
		
		AsyncOperation async = Application.LoadLevelAsync("BoxSelect");
		
		yield return async;
		
	}

	private void OnTouchDrag()
	{
	}

}
