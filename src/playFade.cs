/*
 * Pulses this GUIText's alpha by 0.01 each frame: step 0 raises it and step 1 lowers it.
 */
using UnityEngine;

public class playFade : MonoBehaviour {
	
	public int fadeStep;
	/// <summary>
	/// Starting at -0.5 keeps alpha at or below 0 for the first 50 frames, a delay before the first
	/// fade-in; Start has already set it to 0.
	/// </summary>
	private float alphaFade = -0.5f;
	private float alphaRate = 0.01f;
	
	// Use this for initialization
	void Start () {
		guiText.material.color = new Color(guiText.material.color.r,guiText.material.color.g,guiText.material.color.b,0);
	}
	
	// Update is called once per frame
	void Update () {
		if(fadeStep==0){
			alphaFade += alphaRate;
			guiText.material.color = new Color(guiText.material.color.r,guiText.material.color.g,guiText.material.color.b,alphaFade);
			// Rising from -0.5 to 1.1 takes 160 frames and lingers about 10 frames above full. The
			// fall to 0.2 then takes 90, so the text never fully vanishes again. The rate is per
			// frame, so the pulse speed follows the frame rate.
			if(alphaFade>=1.1f){
				fadeStep=1;
			}
		}else if(fadeStep==1){
			alphaFade -= alphaRate;
			guiText.material.color = new Color(guiText.material.color.r,guiText.material.color.g,guiText.material.color.b,alphaFade);
			if(alphaFade<=0.2f){
				fadeStep=0;
			}
		}
	}
}
