/*
 * Each OnGUI pass checks buttons A and B through their ControllerGUIButton state and, when one
 * shows pressed and its animation is not already playing on myplayer, plays the roar clip and that
 * animation once.
 */
using UnityEngine;

[System.Serializable]
public class GUIDebug : MonoBehaviour {
   public JoystickCircle joystickCircleToWriteOutput;
   public JoystickCircle joystickCircleToWriteOutput2;
   public Transform guiTextureTransformButtonA;
   public Transform guiTextureTransformButtonB;
   public Transform guiTextureTransformButtonC;
   public Transform guiTextureTransformButtonD;
   public AudioClip roarclip;
   public GUISkin skinIPhone3 = null;
   public GUISkin skinIPhone4 = null;
   private bool isIPhone4;
   public GameObject myplayer;
   public void Awake () {
		isIPhone4 = Screen.width > 500;		
	}
   
	public void OnGUI () {
        GUI.skin = isIPhone4? skinIPhone4: skinIPhone3;
   
      // With the transform assigned, getStatusOfButton returns Pressed or " - ", so this fires
      // only while button A shows its pressed image.
      if(guiTextureTransformButtonA&&(!myplayer.animation.IsPlaying("jumpAttack"))&&!(getStatusOfButton(guiTextureTransformButtonA)==" - "))
	  {
         audio.PlayOneShot(roarclip);
					myplayer.animation["jumpAttack"].wrapMode = WrapMode.Once;
					myplayer.animation.Play("jumpAttack");
      }
	  
 	  if(guiTextureTransformButtonB&&(!myplayer.animation.IsPlaying("roar"))&&!(getStatusOfButton(guiTextureTransformButtonB)==" - "))
	  {
         audio.PlayOneShot(roarclip);
					myplayer.animation.Play("roar");
					myplayer.animation["roar"].wrapMode = WrapMode.Once;
      }
	}
   
   /// <summary>
   /// Reads isOverImage from the transform's ControllerGUIButton; a missing transform yields None.
   /// </summary>
   public string getStatusOfButton (Transform guiTextureTransform) {
      string textOfTheStatus = "None";
      if(guiTextureTransform){
         ControllerGUIButton controllerGUIButton = guiTextureTransform.GetComponent(typeof(ControllerGUIButton)) as ControllerGUIButton;
         if(controllerGUIButton.isOverImage)
            textOfTheStatus = "Pressed";
         else
            textOfTheStatus = " - ";
      }
      else{
         textOfTheStatus = "None";
      }   
      return textOfTheStatus;
   }
	
}
