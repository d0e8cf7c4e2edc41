/*
 * Lets the player zoom with an on-screen vertical slider: OnGUI reads a value from a 60-to-110
 * slider, and Update copies it to the main camera's field of view, using 60 while the value is
 * still its starting 0.
 */
using UnityEngine;

public class guimanage : MonoBehaviour {

	private float vSliderValue;
	
	public GUISkin myskin;
	
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(vSliderValue == 0)
		{
			GameObject.Find("Main Camera").camera.fieldOfView = 60;
		}
		
		else 
		{
			GameObject.Find("Main Camera").camera.fieldOfView = vSliderValue;
			
		}
		
	}
	
	 void OnGUI()
	{
		
		GUI.skin = myskin;
		 
		 vSliderValue = 
		 GUI.VerticalSlider(new Rect(Screen.width - 50, Screen.height / 2 -110, 90,220), vSliderValue, 60.0f, 110.0f);
				
		
		
		
	}
	
}
