using UnityEngine;

/// <summary>
/// Rescales this GUITexture when the device aspect ratio differs from the one chosen for the
/// editor.
/// </summary>
[RequireComponent(typeof(GUITexture))]
public class SetupScale : MonoBehaviour {
	
	// global editor screen aspect resolution setting to be serialized: public
	public AspectRatioExtended aspectRatioTypeInEditorMode = AspectRatioExtended.NAN;
	private AspectRatioExtended aspectRatioTypeInCurrentDevice = AspectRatioExtended.NAN;
	
	// local object scaling mode: public
	public ScaleModeExtended scalingMode = ScaleModeExtended.ScaleToFit;
	
	void Awake()
	{
		// If the editor aspect is NAN, an error is logged and the scale stays untouched.
		if(aspectRatioTypeInEditorMode != AspectRatioExtended.NAN)
		{
			// make sure the data is valid
			if(scalingMode != ScaleModeExtended.NAN)
				scaleTheTextureWithScreen();
		}
		else{
			Debug.LogError("Current Aspect Ratio should be set to use scaling!");
		}
	}
	
	//Check if current device has the same aspect ratio to editor
	public bool isAspectRatioSameWithEditor()
	{
		return true; // currently editor setting only supports one type
	}
	
	//scale the object (texture) with the exact span of the screen
	public void scaleTheTextureWithScreen()
	{
		float standardAspectRatio;	// editor
		float aspectRatio;		// current device
		float scaleTheObject;
		
		//Check the current device
		aspectRatio = Screen.width*1f / Screen.height;
		scaleTheObject = this.transform.localScale.x/this.transform.localScale.y;
		//Get the standard ratio from editor setting (temporally)
		switch(aspectRatioTypeInEditorMode)
		{
			case AspectRatioExtended.iPhone:
				standardAspectRatio = 1.5f;
				break;
			case AspectRatioExtended.iPad:
				standardAspectRatio = 4.0f/3;
				break;
			default:
				standardAspectRatio = -1;
				break;
		}

		// Exact float comparison, so only screens of exactly 3:2 or 4:3 are classified. Any other
		// ratio gives NAN and no scaling.
		if (aspectRatio == 1.5f)
			aspectRatioTypeInCurrentDevice = AspectRatioExtended.iPhone;
		else if (aspectRatio == 4.0f/3)
			aspectRatioTypeInCurrentDevice = AspectRatioExtended.iPad;
		else
			aspectRatioTypeInCurrentDevice = AspectRatioExtended.NAN;
		
		Debug.Log("Aspect Ratio Type Current Device : " + aspectRatioTypeInCurrentDevice);
		
		
			
		//If not same, scale the texture with certain rule: editor setting
		if (aspectRatioTypeInEditorMode != aspectRatioTypeInCurrentDevice &&
			aspectRatioTypeInEditorMode != AspectRatioExtended.NAN &&
			aspectRatioTypeInCurrentDevice != AspectRatioExtended.NAN)
		{
			// only scale when the device does not match the editor setting
			if (standardAspectRatio > aspectRatio) // 3:5
			{
				//temporally, there is only two types of output devices
				switch (scalingMode)
				{
					// fit inside the spin of the screen
					case ScaleModeExtended.ScaleToFit: 
						// With scale (1,1), editor 1.5 and device 1.333, y becomes 1*1.333/1.5,
						// about 0.889.
						float localScaleYNew = this.transform.localScale.x * aspectRatio 
											/ (standardAspectRatio * scaleTheObject);
			
						Vector3 localScaleFit = this.transform.localScale;
						localScaleFit.y = localScaleYNew;
						this.transform.localScale = localScaleFit;
						break;
						
					// cross the screen span to fill
					case ScaleModeExtended.ScaleToFill:
						// With scale (1,1), editor 1.5 and device 1.333, x becomes 1*1.5/1.333,
						// about 1.125.
						float localScaleXNew = this.transform.localScale.y * (standardAspectRatio * scaleTheObject) 
											/ aspectRatio;
						Vector3 localScaleFill = this.transform.localScale;
						localScaleFill.x = localScaleXNew;
						this.transform.localScale = localScaleFill;
					
						break;
					
					// maintain the current scaling factors
					default:
						break;
				}
			}
			else
			{
				// on a wider device the roles swap: fit keeps the height and narrows x, fill keeps the width and stretches y
				Vector3 localScaleWide = this.transform.localScale;
				if (scalingMode == ScaleModeExtended.ScaleToFit)
					localScaleWide.x = this.transform.localScale.y * (standardAspectRatio * scaleTheObject) / aspectRatio;
				else if (scalingMode == ScaleModeExtended.ScaleToFill)
					localScaleWide.y = this.transform.localScale.x * aspectRatio / (standardAspectRatio * scaleTheObject);
				this.transform.localScale = localScaleWide;
			}
		}
	}
}
