/*
 * Draws a scene-select menu with Unity's immediate-mode GUI: eight wide buttons stacked down the
 * screen, each loading a demo scene by name. Once any button is clicked, the menu is replaced by a
 * Loading label for the rest of this object's life. The skin is chosen from the screen width,
 * which Start checks once.
 */
using UnityEngine;

[System.Serializable]
public class ControllerMenu : MonoBehaviour {
    /// <summary>
    /// All layout values are fractions of the screen size, so the menu scales with resolution.
    /// </summary>
    private float marginFromLeftRatio = 0.1f;
    private float marginFromTopRatio = 0.09f;
    /// <summary>
    /// Distance from one button's top to the next; with a button height of 0.08 this leaves a gap
    /// of 0.02 of the screen height.
    /// </summary>
    private float marginBetweenButtonRatio = 0.1f;
    private float widthOfButtonRatio = 0.8f;
    private float heightOfButtonRatio = 0.08f;
    
	public void Start () {
      isClickedOneOfThem = false;
      // A width above 500 pixels selects the larger skin.
      isIPhone4 = Screen.width > 500;
	}
   	 
	public GUISkin skinIPhone3 = null;
   	public GUISkin skinIPhone4 = null;
   	private bool isIPhone4;
   
   	private bool isClickedOneOfThem;
	public void OnGUI () {
      // Set on each OnGUI call so the controls drawn below use the chosen skin.
      GUI.skin = isIPhone4? skinIPhone4: skinIPhone3;
      if(isClickedOneOfThem){
         // Centred: starting at 0.4 with width 0.2 covers the middle fifth of the screen width.
         GUI.Label( new Rect((Screen.width * 0.4f), (Screen.height * 0.45f), (Screen.width * 0.2f), (Screen.height * 0.1f)), "Loading...");
      }
      else {
         // Button n (0 to 7) has its top at height × (0.09 + 0.1n); on a 960×640 screen the first
         // sits at x 96, y 57.6, 768 wide and 51.2 tall, and the last starts at y 505.6 and ends
         // at 87% of the height.
         if(GUI.Button( new Rect((Screen.width * marginFromLeftRatio), (Screen.height * marginFromTopRatio), (Screen.width * widthOfButtonRatio), (Screen.height * heightOfButtonRatio)), "Static Joystick - Alwasy Visible - Linear - No Button")){
            // Setting the flag before loading makes later OnGUI passes draw only the label, so the
            // buttons are not offered again.
            isClickedOneOfThem=true;
            Application.LoadLevel("1 DemoSceneStaticJoystikNoExtraButton");
         }
         if(GUI.Button( new Rect((Screen.width * marginFromLeftRatio), (Screen.height * (marginFromTopRatio + marginBetweenButtonRatio)), (Screen.width * widthOfButtonRatio), (Screen.height * heightOfButtonRatio)), "Dynamic Joystick - Alwasy Visible - Linear - No Button")){
            isClickedOneOfThem=true;
            Application.LoadLevel("2 DemoSceneDynamicJoystikNoExtraButton");
         }
         if(GUI.Button( new Rect(Screen.width * marginFromLeftRatio, Screen.height * (marginFromTopRatio + (2 * marginBetweenButtonRatio)), Screen.width * widthOfButtonRatio, Screen.height * heightOfButtonRatio), "Dynamic Joystick - Touch Visible - Linear - No Button")){
            isClickedOneOfThem=true;
            Application.LoadLevel("3 DemoSceneDynamicJoystikTouchVisibleNoExtraButton");
         }
         if(GUI.Button( new Rect(Screen.width * marginFromLeftRatio, Screen.height * (marginFromTopRatio + (3 * marginBetweenButtonRatio)), Screen.width * widthOfButtonRatio, Screen.height * heightOfButtonRatio), "Dynamic Joystick - Touch Visible - Cubic - No Button")){
            isClickedOneOfThem=true;
            Application.LoadLevel("4 DemoSceneDynamicJoystikTouchVisibleCubicNoExtraButtons");
         }
         if(GUI.Button( new Rect(Screen.width * marginFromLeftRatio, Screen.height * (marginFromTopRatio + (4 * marginBetweenButtonRatio)), Screen.width * widthOfButtonRatio, Screen.height * heightOfButtonRatio), "Dynamic Joystick - Touch Visible - Cubic - Two Buttons")){
            isClickedOneOfThem=true;
            Application.LoadLevel("5 DemoSceneDynamicJoystikTouchVisibleCubicTwoButtons");
         }
         if(GUI.Button( new Rect(Screen.width * marginFromLeftRatio, Screen.height * (marginFromTopRatio + (5 * marginBetweenButtonRatio)), Screen.width * widthOfButtonRatio, Screen.height * heightOfButtonRatio), "Dynamic Joystick - Touch Visible - Cubic - Four Buttons")){
            isClickedOneOfThem=true;
            Application.LoadLevel("6 DemoSceneDynamicJoystikTouchVisibleCubicFourButtons");
         }
         if(GUI.Button( new Rect(Screen.width * marginFromLeftRatio, Screen.height * (marginFromTopRatio + (6 * marginBetweenButtonRatio)), Screen.width * widthOfButtonRatio, Screen.height * heightOfButtonRatio), "Dynamic Joystick - Touch Visible - Exponential - Four Buttons")){
            isClickedOneOfThem=true;
            Application.LoadLevel("7 DemoSceneDynamicJoystikTouchVisibleExpFourButtons");
         }
         if(GUI.Button( new Rect(Screen.width * marginFromLeftRatio, Screen.height * (marginFromTopRatio + (7 * marginBetweenButtonRatio)), Screen.width * widthOfButtonRatio, Screen.height * heightOfButtonRatio), " Two Dynamic Joysticks - Touch Visible - Exponential")){
            isClickedOneOfThem=true;
            Application.LoadLevel("8 DemoSceneDynamicTwoJoystikTouchVisibleNoExtraButton");
         }		
      }		
	}
    
}
