/*
 * Keeps this object at the target's position plus its own starting world position each frame, and
 * can copy the target's facing when faceForward is set.
 */
using UnityEngine;
using System;

[System.Serializable]
public class FollowTransformPenelope : MonoBehaviour {
	public Transform targetTransform;
	public bool faceForward = false;
	
	private Transform thisTransform;
	private Vector3 offsetLocation;

	public void Start () 
	{
		thisTransform = transform;
		offsetLocation = thisTransform.position;
		
	}

	public void Update () 
	{
		thisTransform.position = targetTransform.position + offsetLocation;
		
		if(faceForward)
	      thisTransform.forward = targetTransform.forward;
		
	}
}
