using UnityEngine;
using System.Collections;

/// <summary>
/// Drives a touch joystick. One finger at a time, tracked by lastFingerId, moves the finger texture
/// inside the area texture. Results go to outputAngleRad, outputXY and outputForce.
/// </summary>
public class JoystickCircle : MonoBehaviour 
{
	// Instances of two-textures, containing the Thumb Area (static) and the Thumb Finger (dynamic)
	Component[] thumbComponents;
	GUITexture guiThumbArea;
	GUITexture guiThumbFinger;
	
	// Transformations for the two textures
	Transform transformThumbArea;
	Transform transformThumbFinger;
	
	// Variables that can be modified or set in Unity Editor
	// GENERAL SETUP for Thumb Area
	public bool isActive 				= true; //(default: set only in launching time)
	
	// isDynamicLocation: Thumb Area (static) follows Thumb Finger (dynamic), at initial: Thumb Area = Thumb Finger
	// Otherwise, Thumb Area is determined by the setup in Unity Editor
	public bool isDynamicLocation 		= true; //(default: set only in launching time)
	public Vector2 touchOffsetRatio 	= new Vector2(0,0); //ratio_touchPositionFinger2Screen
	private Vector2 touchOffset;
	
	// areaAvailableRatio: the area can be controlled of Thumb Area
	public Rect areaAvailableRatio 		= new Rect(0,0,0.5f,1); //(default: set only in launching time)
	private Rect areaAvailable;
	
	// Setup for functionality of Thumb Finger and Thumb Area
	public bool isThumbAreaAlwaysVisible = false;
	public bool isThumbFingerAlwaysVisible = false;
	public float timeFadeInThumbArea = 0.4f;
	public float timeFadeOutThumbArea = 0.4f;
	public float timeFadeInThumbFinger = 0.4f;
	public float timeFadeOutThumbFinger = 0.4f;
	public float timeReturnBackOrigin = 0.2f;
	
	// radiusThumbArea: raidus of Thumb Area if it is set up before which is greater than Thumb Finger
	public float radiusThumbAreaRatio;
	private float radiusThumbArea;
	private Vector2 positionInitialThumbArea = new Vector2();	// Initial position of the Thumb Area, updating condition: isDynamicLocation = true
	
	// Cross-Control if there are two Joysticks to be controlled (one controls the other)
	public JoystickCircle otherJoystickToControl;
	
	// forceOutputType: type of the power output : Linear, Cubic, Exponential
	public OutputForceType forceOutputType = OutputForceType.Linear;
	
	// Output of the Joystick: 
	//	outputAngleRad: angle of the Thumb Finger comared to the Thumb Area: radian value [0,2pi)
	//	outputXY: the position notification of the Thumb Finger comared to the Thumb Area: scale on [0,1]
	//	outputForce: force of the output on [0,1] based on above output force type.
	public float outputAngleRad;
	public Vector2 outputXY = Vector2.zero;
	public float outputForce;
	
	private int   lastFingerId = -1; 	// Find the finger ID that activates the behavior of Joystick
	private bool isResetPreviously = true;    // Last state of the joystick is reset or not
	private float alphaInitialThumbArea; //Default alpha value of thumbArea
	private float alphaInitialThumbFinger; //Default alpha value of thumbFinger


	void Start()
	{
		// The setup for two textures, thumbnail and thumbfinger
		thumbComponents = GetComponentsInChildren(typeof(GUITexture));
		
		// Relies on child order: the first GUITexture found is the area and the second is the
		// finger. With fewer than two children this throws.
		guiThumbArea = (GUITexture) thumbComponents[0];
		guiThumbFinger = (GUITexture) thumbComponents[1];
		
		// Read before the alpha is zeroed below, so that fade-in can later restore the alpha set
		// in the editor.
		alphaInitialThumbArea = guiThumbArea.color.a;
		alphaInitialThumbFinger = guiThumbFinger.color.a;
		
		transformThumbArea = guiThumbArea.transform;
		transformThumbFinger = guiThumbFinger.transform;
		
		// Get the dimension of screen
		areaAvailable.x = areaAvailableRatio.x * Screen.width;
		areaAvailable.y = areaAvailableRatio.y * Screen.height;
		areaAvailable.width = areaAvailableRatio.width * Screen.width;
		areaAvailable.height = areaAvailableRatio.height * Screen.height;
		touchOffset = new Vector2(touchOffsetRatio.x * Screen.width, touchOffsetRatio.y * Screen.height);
		
		// Get the initial settings of the radius for the textures
		radiusThumbArea = radiusThumbAreaRatio * Screen.width;
		// A ratio of zero or less falls back to half the area texture's width in pixels. For
		// example, localScale.x 0.2 on a 960-wide screen gives 96.
		if ( radiusThumbArea <=0 )
			radiusThumbArea = transformThumbArea.localScale.x * Screen.width /2 ;
	
		// GUITexture positions are viewport units from 0 to 1, so they are scaled to pixels here.
		// For example, x 0.15 on a 960-wide screen gives 144.
		positionInitialThumbArea = new Vector2(transformThumbArea.position.x * Screen.width, transformThumbArea.position.y * Screen.height);
		
		//Set alpha value to 0 if thumbArea and thumbFinger are no longer needed to be always visible
		if (!isThumbAreaAlwaysVisible)
		{
			Color colorThumbArea = guiThumbArea.color;
			colorThumbArea.a = 0;
			guiThumbArea.color = colorThumbArea;
		}
		
		if (!isThumbFingerAlwaysVisible)
		{
			Color colorThumbFinger = guiThumbFinger.color;
			colorThumbFinger.a = 0;
			guiThumbFinger.color = colorThumbFinger;
		}
	}
	
	public void Disable()
	{	
		gameObject.active = false;
	}
	
	/// <summary>
	/// Clears the outputs and the tracked finger, sends the finger back to the centre and fades
	/// out. Callers set isResetPreviously so that an idle stick is not reset again every frame.
	/// </summary>
	public void Reset()
	{
		// cross-control
		if( otherJoystickToControl )
			otherJoystickToControl.isActive = false;
			
		// Start return-back coroutine
		StartCoroutine(ReturnBackThumbFingerToOrigin(timeReturnBackOrigin));
		
		outputForce = 0;
		outputAngleRad = 0;
		outputXY = Vector2.zero;
		
		lastFingerId = -1;
		
		// Start fading 
		if (!isThumbAreaAlwaysVisible)
			StartCoroutine(FadeOutCoroutine(guiThumbArea, timeFadeOutThumbArea, 0));
		if(!isThumbFingerAlwaysVisible)
			StartCoroutine(FadeOutCoroutine(guiThumbFinger, timeFadeOutThumbFinger, 0));
	}
	
	//reset the position of the thumbfinger
	public IEnumerator ReturnBackThumbFingerToOrigin(float timeToReturnBack)
	{
		// pixelInset is the finger's offset from the area centre, so easing it toward zero
		// recentres the finger. A duration of 0 still runs one step, and the clamp makes it land
		// at zero.
		float initialPositionX = guiThumbFinger.pixelInset.x;
		float initialPositionY = guiThumbFinger.pixelInset.y;
		
		float time =0;
		while (time <= timeToReturnBack)
		{
			time += Time.deltaTime;
			float timePercent = Mathf.Clamp(time / timeToReturnBack,0,1);
			
			Rect pixelInsetFinger = guiThumbFinger.pixelInset;
			pixelInsetFinger.x = initialPositionX + (-initialPositionX) * (timePercent);
			pixelInsetFinger.y = initialPositionY + (-initialPositionY) * (timePercent);
			guiThumbFinger.pixelInset = pixelInsetFinger;
			yield return null;
		}
	}
	
	//determine the position and orientation of the thumbArea
	public void showThumbArea(Vector2 centerPositionThumbArea)
	{
		// Pixels are converted back to viewport units for transform.position.
		float centerScreenX = centerPositionThumbArea.x / Screen.width;
		float centerScreenY = centerPositionThumbArea.y / Screen.height;
		
		Vector3 positionThumbArea = transformThumbArea.position;
		positionThumbArea.x = centerScreenX;
		positionThumbArea.y = centerScreenY;
		transformThumbArea.position = positionThumbArea;
		
		Vector3 positionThumbFinger = transformThumbFinger.position;
		positionThumbFinger.x = centerScreenX;
		positionThumbFinger.y = centerScreenY;
		transformThumbFinger.position = positionThumbFinger;
		
		// showThumbFinger measures distance and angle from this point.
		positionInitialThumbArea = centerPositionThumbArea;
	}
	//determine the position and orientation of the thumbFinger
	public void showThumbFinger(Vector2 touchPositionFinger)
	{
		float magnitude = Vector2.Distance(touchPositionFinger, positionInitialThumbArea);

		// reverse direction for orientation of touches
		outputAngleRad = Mathf.Atan2(touchPositionFinger.x - positionInitialThumbArea.x, touchPositionFinger.y - positionInitialThumbArea.y);
		// This is a unit direction only. Distance is carried by outputForce, so at the exact
		// centre this still reads (0,1).
		outputXY = new Vector2(Mathf.Sin(outputAngleRad), Mathf.Cos(outputAngleRad));
		
		Rect pixelInsetFinger;
		// Inside the radius, force grows with distance and every type reaches 1 at the rim. With
		// 48 px of 96: Linear 0.5, Cubic 0.125, Exponential (e^0.5-1)/(e-1), which is about 0.38.
		if ( magnitude <= radiusThumbArea )
		{
			if ( forceOutputType == OutputForceType.Linear )
				outputForce = magnitude / radiusThumbArea;
			else if ( forceOutputType == OutputForceType.Cubic)
				outputForce = magnitude*magnitude*magnitude / (radiusThumbArea*radiusThumbArea*radiusThumbArea) ;
			else if ( forceOutputType == OutputForceType.Exponential)
				outputForce = (Mathf.Exp(magnitude / radiusThumbArea) - 1) / (Mathf.Exp(1) - 1);
			else
				print("Error - Unknown output force Type "+forceOutputType);
				
			// set the position of Thumb Finger
			pixelInsetFinger = guiThumbFinger.pixelInset;
			// The offset is in pixels relative to the area centre.
			pixelInsetFinger.x = touchPositionFinger.x - positionInitialThumbArea.x;
			pixelInsetFinger.y = touchPositionFinger.y - positionInitialThumbArea.y;
			guiThumbFinger.pixelInset = pixelInsetFinger;
			
		}
		else
		{
			// full force
			outputForce = 1.0f;
			
			// set the position of Thumb Finger to the condition of exceeding
			pixelInsetFinger = guiThumbFinger.pixelInset;
			// Beyond the radius the finger is pinned to the rim along the same angle.
			pixelInsetFinger.x = (radiusThumbArea) * Mathf.Sin(outputAngleRad);
			pixelInsetFinger.y = (radiusThumbArea) * Mathf.Cos(outputAngleRad);
			guiThumbFinger.pixelInset = pixelInsetFinger;
		}
			
		
		// for cross-control
		if(otherJoystickToControl)
			if(!otherJoystickToControl.isActive)
				otherJoystickToControl.isActive = true;
	}
	
	public IEnumerator FadeInCoroutine( GUITexture guiTextureForFadeIn, float timeFadeIn, float alphaAfterFadeIn )
	{
		float alphaInitial = guiTextureForFadeIn.color.a;

		float time =0;
		// timePercent is not clamped and can pass 1 on the last step. The assignment after the
		// loop sets the exact target.
		while (time <= timeFadeIn)
		{
			time += Time.deltaTime;
			float timePercent = time / timeFadeIn;
			
			float alpha = alphaInitial + (alphaAfterFadeIn - alphaInitial) * (timePercent);
			
			Color colorNow = guiTextureForFadeIn.color;
			colorNow.a = alpha;
			guiTextureForFadeIn.color = colorNow;
			
			// Fade-in steps every 0.01 s, while fade-out steps once per frame.
			yield return new WaitForSeconds(.01f);
		}
		
		// Make sure to set it as the final alpha setting
		Color colorNow2 = guiTextureForFadeIn.color;
		colorNow2.a = alphaAfterFadeIn;
		guiTextureForFadeIn.color = colorNow2;
	}
	
	public IEnumerator FadeOutCoroutine(GUITexture guiTextureForFadeOut, float timeFadeOut, float alphaAfterFadeOut )
	{
		float alphaInitial = guiTextureForFadeOut.color.a;

		float time =0;
		while (time <= timeFadeOut)
		{
			time += Time.deltaTime;
			float timePercent = time / timeFadeOut;
			
			float alpha = alphaInitial - (alphaInitial - alphaAfterFadeOut) * (timePercent);
			
			Color colorNow = guiTextureForFadeOut.color;
			colorNow.a = alpha;
			guiTextureForFadeOut.color = colorNow;
			yield return null;
		}
		
		// Make sure to set it as the final alpha setting
		Color colorNow2 = guiTextureForFadeOut.color;
		colorNow2.a = alphaAfterFadeOut;
		guiTextureForFadeOut.color = colorNow2;
	}
	
	/// <summary>
	/// Once isActive is false, for example after cross-control, touches are ignored and the stick
	/// is reset just once.
	/// </summary>
	void Update()
	{
		// Online testing mode (default mode)
		if ( isActive )
				TouchControlForJoystick();
		// Offline testing mode 
		else if (!isResetPreviously)
		{
			Reset();
			isResetPreviously = true;
		}
	}
		
	/// <summary>
	/// Only a touch inside areaAvailable can take the stick, and only while no finger is tracked.
	/// </summary>
	public void TouchControlForJoystick()
	{
		int touchCount = Input.touchCount;
		if (touchCount > 0)
		{
			// touch events
			isResetPreviously = false;	
			
			bool hasTouchOnButton = false;
			for (int i=0; i<touchCount; i++)
			{
				Touch t = Input.GetTouch(i);
				Vector2 touchPositionFinger = t.position - touchOffset;
				// The hit test uses the raw touch position, while positioning uses the position
				// minus touchOffset.
				bool isHitOnRect = areaAvailable.Contains(t.position);

				
				// With isDynamicLocation the area recentres under the new finger, so force starts
				// at 0. Otherwise the finger is placed against the fixed area.
				if( isHitOnRect && lastFingerId == -1 )
				{
					hasTouchOnButton = true;
						
					//Find which finger is touching
					lastFingerId = t.fingerId;
					
					//start to fading
					if (!isThumbAreaAlwaysVisible)
						StartCoroutine(FadeInCoroutine(guiThumbArea, timeFadeInThumbArea, alphaInitialThumbArea));
					if (!isThumbFingerAlwaysVisible)
						StartCoroutine(FadeInCoroutine(guiThumbFinger, timeFadeInThumbFinger, alphaInitialThumbFinger));
					
					//Thumb Area
					if ( isDynamicLocation )
						showThumbArea(touchPositionFinger);
					//Thumb Finger
					else
						showThumbFinger(touchPositionFinger);
						
				} 
				else if (isHitOnRect && lastFingerId == t.fingerId) 
				{
					hasTouchOnButton = true;
					//Thumb Finger
					showThumbFinger(touchPositionFinger);
				}
				else if( lastFingerId == t.fingerId )
				{
					//reset the joystick to original position
					Reset();
					isResetPreviously = true;
				}
			}

			// If touch is not on button, reset the joystick
			if ( !hasTouchOnButton )
			{
				Reset();
				isResetPreviously = true;
			}
		}
		else if (!isResetPreviously)
		{
			Reset();
			isResetPreviously = true;
		}
	}
}
