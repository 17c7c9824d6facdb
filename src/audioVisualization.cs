/*
 * Every fourth frame, reads a 128-bin spectrum from the audio listener and groups it into six
 * bands of 2, 4, 8, 16, 32 and 64 bins. Each bin is weighted by its index plus one and each band
 * is averaged. The band's level drives the red channel of one colour cube.
 */
using UnityEngine;

public class audioVisualization : MonoBehaviour 
{
	
	float[] samples = new float[128];
	int audioVizStep;
	float hold;
	/// <summary>
	/// Twelve cubes named "colorCube0" to "colorCube11" are looked up, but Update tints only the
	/// first six.
	/// </summary>
	GameObject[] colorCubes = new GameObject[12];
	
	void Start()
	{	
		for (int i=0; i < 12; i++)
		{ 
			string stringNum = i.ToString();
			colorCubes[i] = GameObject.Find("colorCube"+stringNum);
		}			  
	}
	
	// Update is called once per frame
	void Update () 
	{
		audioVizStep++;
		if (audioVizStep >= 4)
		{
			audioVizStep = 0;
		}
		if (audioVizStep == 0)
		{
			int sampleIndex = 0;	
		
			AudioListener.GetSpectrumData(samples, 0, FFTWindow.Triangle);
		
			for (int i = 0 ; i < 6 ; i++)
			{
				float rmsBand = 0f;
				int N = (int)Mathf.Pow(2, i) * 2;
		
				for (int j = 0 ; j < N; j++)
				{
					rmsBand += samples[sampleIndex] * (sampleIndex + 1);
					sampleIndex++;
				}
		
					rmsBand /= N;
					// For example, a band average of 0.1 gives red 0.93. Because sharedMaterial is
					// changed, every renderer sharing that material changes colour.
					colorCubes[i].renderer.sharedMaterial.color = new Color((rmsBand*2.5f)+.68f, .68f, .68f);
		
				hold = rmsBand;
			}	
		}
	}
	
}
