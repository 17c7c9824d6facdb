/*
 * Tints the shared materials of the floorMain and wallRight children once, at Start, setting both
 * the main colour and _SpecColor. The colours come from GameManager.boxSelected and, in some
 * cases, currentLevel. Because sharedMaterial is used, every renderer using those materials
 * changes too, and the tint stays until something sets it again. The chain tries four cases in
 * order: isDefaultColor with box 1, then boxes 0 and 1 by level, then boxes 2, 3 and 4, then box
 * -1 with levels 1 to 3. Any other combination leaves the materials unchanged.
 */
using UnityEngine;
using tk2dRuntime.TileMap;

public class wallColor : MonoBehaviour
{
	
	/// <summary>
	/// When set and boxSelected is 1, the light colour set is used regardless of level.
	/// </summary>
	public bool isDefaultColor;

	private GameObject floorMain;
	private GameObject wallRight;
	
	void Start ()
	{
		floorMain = transform.Find("floorMain").gameObject;
		wallRight = transform.Find("wallRight").gameObject;
		
		// This branch is checked first, so it wins over the level-based choice below for box 1.
		if ( isDefaultColor && GameManager.instance.boxSelected == 1 ) {
			
			floorMain.renderer.sharedMaterial.color = new Color( 0.7451f, 0.72941f, 0.8f );
			wallRight.renderer.sharedMaterial.color = new Color( 0.55f, 0.5294f, 0.62f );
			
			floorMain.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(1f, 1f, 1f) );
			wallRight.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(1f, 1f, 1f) );
			
		}
		else if ( GameManager.instance.boxSelected == 1 || GameManager.instance.boxSelected == 0 ) {
			
			// On levels 3, 4, 5, 8 and 10 the floor and wall are slightly less blue (0.776 and
			// 0.588 instead of 0.8 and 0.62). On those levels the wall's specular is also dimmed
			// to 0.65.
			if ( GameManager.instance.currentLevel == 3 || GameManager.instance.currentLevel == 4 || GameManager.instance.currentLevel == 5 || GameManager.instance.currentLevel == 8 || GameManager.instance.currentLevel == 10) {
				floorMain.renderer.sharedMaterial.color = new Color( 0.7451f, 0.72941f, 0.776471f );
				wallRight.renderer.sharedMaterial.color = new Color( 0.55f, 0.5294f, 0.588235f );
				
				floorMain.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(1f, 1f, 1f) );
				wallRight.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(0.65f, 0.65f, 0.65f) );
				
			} else {
				floorMain.renderer.sharedMaterial.color = new Color( 0.7451f, 0.72941f, 0.8f );
				wallRight.renderer.sharedMaterial.color = new Color( 0.55f, 0.5294f, 0.62f );
				
				floorMain.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(1f, 1f, 1f) );
				wallRight.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(1f, 1f, 1f) );
			}
		}
		else if ( GameManager.instance.boxSelected == 2 ) {
			
			floorMain.renderer.sharedMaterial.color = new Color( 0.157f, 0.149f, 0.162f );
			wallRight.renderer.sharedMaterial.color = new Color( 0.125f, 0.114f, 0.126f );
			
			floorMain.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(0.407f, 0.400f, 0.407f) );
			wallRight.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(0.265f, 0.256f, 0.265f) );
			
		}
		
		else if ( GameManager.instance.boxSelected == 3 ) {
			
			floorMain.renderer.sharedMaterial.color = new Color( 0.78431f, 0.592157f, 0.2f );
			wallRight.renderer.sharedMaterial.color = new Color( 0.78431f, 0.580392f, 0.1686274f );
			
			floorMain.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(0.78431f, 0.619608f, 0.294117f) );
			wallRight.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(0.78431f, 0.619608f, 0.294117f) );
			
		}
		else if ( GameManager.instance.boxSelected == 4 ) {
			
			floorMain.renderer.sharedMaterial.color = new Color( 0.349f, 0.0392f, 0.0392f );
			wallRight.renderer.sharedMaterial.color = new Color( 0.349f, 0.0392f, 0.0392f );
			
			floorMain.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(0.5f, 0.1098f, 0.1098f) );
			wallRight.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(0.5f, 0.1098f, 0.1098f) );
			
		}
		
		
		else if ( GameManager.instance.boxSelected == -1 && GameManager.instance.currentLevel == 1 ) {
			
			floorMain.renderer.sharedMaterial.color = new Color( 0.7451f, 0.72941f, 0.8f );
			wallRight.renderer.sharedMaterial.color = new Color( 0.55f, 0.5294f, 0.62f );
			
			floorMain.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(1f, 1f, 1f) );
			wallRight.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(1f, 1f, 1f) );
		}
		else if ( GameManager.instance.boxSelected == -1 && GameManager.instance.currentLevel == 2 ) {
			
			floorMain.renderer.sharedMaterial.color = new Color( 0.157f, 0.149f, 0.162f );
			wallRight.renderer.sharedMaterial.color = new Color( 0.125f, 0.114f, 0.126f );
			
			floorMain.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(0.407f, 0.400f, 0.407f) );
			wallRight.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(0.265f, 0.256f, 0.265f) );
			
		}
		
		else if ( GameManager.instance.boxSelected == -1 && GameManager.instance.currentLevel == 3 ) {
			
			floorMain.renderer.sharedMaterial.color = new Color( 0.78431f, 0.592157f, 0.2f );
			wallRight.renderer.sharedMaterial.color = new Color( 0.78431f, 0.580392f, 0.1686274f );
			
			floorMain.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(0.78431f, 0.619608f, 0.294117f) );
			wallRight.renderer.sharedMaterial.SetColor( "_SpecColor", new Color(0.78431f, 0.619608f, 0.294117f) );
			
		}
		
	}
	
}
