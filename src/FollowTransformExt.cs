/*
 * Keeps this object at a fixed offset from a target and turns it with a joystick: each frame it
 * re-places itself, rotates by the joystick output, clamps pitch and yaw through limitAngle, and
 * zeroes roll. The offset is its own starting world position, added to the target's position.
 */
using UnityEngine;
using System;

[System.Serializable]
public class FollowTransformExt : MonoBehaviour {
	public Transform targetTransform;
	public bool faceForward = false;
	
	private Transform thisTransform;
	
	private Vector3 offsetLocation;
   public JoystickCircle joystickToControl;
   public Vector3 joystickSensitivity = Vector3.one;
   public Vector3 joystickAngleLimits = new Vector3(360, 60, 0);
   private Vector3 cameraRotation;
   
	public void Start () 
	{
		thisTransform = transform;
		offsetLocation = thisTransform.position;
		
	}

	public void Update () 
	{
			thisTransform.position = targetTransform.position + offsetLocation;
        // Pitch grows with the cosine of the output angle and yaw with minus its sine, each scaled
        // by force, sensitivity and frame time.
        thisTransform.Rotate(Mathf.Cos(joystickToControl.outputAngleRad)*joystickSensitivity.x*joystickToControl.outputForce*Time.deltaTime,-1*Mathf.Sin(joystickToControl.outputAngleRad)*joystickSensitivity.y*joystickToControl.outputForce* Time.deltaTime,0,Space.Self);
        
        Quaternion rotation = thisTransform.rotation;
        Vector3 eulerAngles = rotation.eulerAngles;
        eulerAngles.x = limitAngle(eulerAngles.x, joystickAngleLimits.x);
        rotation.eulerAngles = eulerAngles;
        thisTransform.rotation = rotation;

        rotation = thisTransform.rotation;
        eulerAngles = rotation.eulerAngles;
        eulerAngles.y = limitAngle(eulerAngles.y, joystickAngleLimits.y);
        rotation.eulerAngles = eulerAngles;
        thisTransform.rotation = rotation;

        rotation = thisTransform.rotation;
        eulerAngles = rotation.eulerAngles;
        eulerAngles.z = 0;
        rotation.eulerAngles = eulerAngles;
        thisTransform.rotation = rotation;

        if(faceForward)
	      thisTransform.forward = targetTransform.forward;
		
	}
   /// <summary>
   /// Clamps an Euler angle in 0–360 to within ±limit of zero: with limit 60, 75 gives 60, 250
   /// gives 300 and 30 stays; a limit of 360 leaves every value unchanged.
   /// </summary>
   public float limitAngle (float angleEulerValue, float angleMinMax) {
      float limitedAngle = 0;
      if((angleEulerValue > angleMinMax) && (angleEulerValue < 180)){
         limitedAngle = angleMinMax;
      }
      else if ((angleEulerValue < (360- angleMinMax)) && (angleEulerValue > 180)){
         limitedAngle = 360 - angleMinMax;
      }
      else {
         limitedAngle = angleEulerValue;
      }
      return limitedAngle;
   }
}
