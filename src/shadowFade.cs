/*
 * Fades the shadow's tint alpha from 0 up to about 0.5 in steps of alphaRate. The shadow named
 * shadowInsane is removed while level 30 has no stars.
 */
using UnityEngine;

public class shadowFade : MonoBehaviour
{

	private float alphaFade;
	public float alphaRate = 0.02f;

	void Start()
	{

		if(transform.name == "shadowInsane" && GameManager.instance.LevelStars[30] == 0){
			Destroy(gameObject);
		}


		renderer.material.SetColor("_TintColor", new Color(1f,1f,1f, 0f));
	}

	void Update(){

		// The step is per frame, not per second, so the default 0.02 takes about 25 frames.
		if(alphaFade < 0.5f){
			alphaFade += alphaRate;
		}

		renderer.material.SetColor("_TintColor", new Color(1f,1f,1f, alphaFade));

	}
	
}
