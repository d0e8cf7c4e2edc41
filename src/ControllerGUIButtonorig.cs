/*
 * Turns raw touches into button events for a GUITexture: each OnGUI pass runs TouchControl, which
 * hit-tests every active touch against the texture, lets one finger own the button at a time, and
 * reports down, held, released inside and released outside by sending the configured method names
 * to scriptControllerGUI. While a finger owns the button the texture shows imageOver and
 * isOverImage is true; Reset restores the normal texture and frees the button. Start must run
 * first so the normal texture is captured.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ControllerGUIButtonorig : MonoBehaviour {
   public MonoBehaviour scriptControllerGUI;
   public string functionTouchDown = null;
   public string functionTouchedDownAndContinue = null;
   public string functionTouchUpInside = null;
   public string functionTouchUpOutside = null;
      
   private Texture imageNormal = null;
   public Texture imageOver = null;
   public bool isOverImage = false;
   
   /// <summary>
   /// -1 means no finger owns the button; a Began touch on the texture can claim it only then.
   /// </summary>
   private int lastFingerId = -1;   
   private GUITexture guiTextureCurrent;   
   private Touch touch;
   private Vector2 touchPositionFinger;
   private bool isHitOnGui;
   private bool hasTouchOnGui;
   /// <summary>
   /// Stops Reset from running again on every pass once the button is already idle.
   /// </summary>
   private bool isResetPreviously = true;
   
	public void Start () {	   
	   guiTextureCurrent = guiTexture;
	   imageNormal = guiTextureCurrent.texture;
	}
   
	public void OnGUI () {
		TouchControl();
	 }
	 
	public void Reset () {
		lastFingerId = -1;			
		if(imageNormal){
		  guiTexture.texture = imageNormal;
		  isOverImage = false;
		}
	 }
	 
	 public void TouchControl () {
      int touchCount = Input.touchCount;
	    if(touchCount > 0){
         isResetPreviously = false;
         hasTouchOnGui = false;
		   for(int i = 0; i < touchCount; i++){
			  touch = Input.GetTouch(i);
			  touchPositionFinger = touch.position;
			  isHitOnGui = guiTextureCurrent.HitTest(touchPositionFinger);
			  //touch began
			  if(isHitOnGui && (touch.phase == TouchPhase.Began) && (lastFingerId==-1)){			
				 // Example: finger 3 begins on the texture, so this becomes 3; while it stays on
				 // the texture later passes send functionTouchedDownAndContinue, ending on it
				 // sends functionTouchUpInside, and sliding off sends functionTouchUpOutside at
				 // once and frees the button.
				 lastFingerId = touch.fingerId;	
				 hasTouchOnGui = true;
				 // A null or empty method name skips that event, so each message is optional.
				 if(!String.IsNullOrEmpty(functionTouchDown)) scriptControllerGUI.SendMessage(functionTouchDown);
				 if(imageOver){
					guiTexture.texture = imageOver;
			        isOverImage = true;
			     }				
			  }
			  else{
				//touch moved or stationary  
				 if(isHitOnGui &&((touch.phase == TouchPhase.Began) || (touch.phase == TouchPhase.Moved) || (touch.phase == TouchPhase.Stationary)) && (lastFingerId == touch.fingerId)){
					hasTouchOnGui = true;
			        if(!String.IsNullOrEmpty(functionTouchedDownAndContinue)) scriptControllerGUI.SendMessage(functionTouchedDownAndContinue);
					 continue;
				 }
				 //touch outside
				 if(!isHitOnGui &&((touch.phase == TouchPhase.Moved) || (touch.phase == TouchPhase.Stationary)) && (lastFingerId == touch.fingerId)){
					Reset();
					isResetPreviously = true;
			        if(!String.IsNullOrEmpty(functionTouchUpOutside)) scriptControllerGUI.SendMessage(functionTouchUpOutside);
					continue;
				 }
				 
				 //touch up inside
             if(isHitOnGui &&((touch.phase == TouchPhase.Ended) || (touch.phase == TouchPhase.Canceled)) && (lastFingerId == touch.fingerId)){
					Reset();
					isResetPreviously = true;
			        if(!String.IsNullOrEmpty(functionTouchUpInside)) scriptControllerGUI.SendMessage(functionTouchUpInside);
					continue;
				 }
				 //touch up outside
				 if(!isHitOnGui &&((touch.phase == TouchPhase.Ended) || (touch.phase == TouchPhase.Canceled)) && (lastFingerId == touch.fingerId) ){
					Reset();				
					isResetPreviously = true;
			        if(!String.IsNullOrEmpty(functionTouchUpOutside)) scriptControllerGUI.SendMessage(functionTouchUpOutside);
				 }		 
			  }		
		   }				
			// No touch owned the button in this pass, such as when the owning finger no longer
			// appears, so the button is freed without sending any message.
			if(!hasTouchOnGui && !isResetPreviously) {
				Reset();
				isResetPreviously = true;
			}
		}
		else if(!isResetPreviously) {
			Reset();
			isResetPreviously = true;			
		}		
	 }
		
}
