/*
 * Hidden unlock: counts releases on the title, and from the fifth one on it recolours three title
 * letters with iceMaterial, plays the achievement sound and sets levelStarsMin to -1.
 */
using UnityEngine;

public class cheatSwitch : MonoBehaviour {

	private int cheatCount;
	public Material iceMaterial;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTouchStart(){
	}
	
	void OnTouchEnd(){
		cheatCount++;
		if(cheatCount>=5){
			GameObject dot = transform.Find("title dot").gameObject;
			GameObject s2 = transform.Find("title s2").gameObject;
			GameObject v = transform.Find("title v").gameObject;
			dot.renderer.material=iceMaterial;
			s2.renderer.material=iceMaterial;
			v.renderer.material=iceMaterial;
			AudioManager.instance.playAchievementSound();
			GameManager.instance.levelStarsMin=-1;
		}
	}

	void OnTouchDrag(){
	}		
}
