/*
 * Receives button messages by method name and acts on a character: one button lifts it when
 * grounded, one toggles which of two camera objects is active, one nudges it backward while held,
 * and the last spawns a sphere above and ahead of it, pulses its size while held and launches it
 * on release. The three D handlers share generatedSphere, so ButtonDTouchedDown must run before
 * the held and release handlers.
 */
using UnityEngine;

[System.Serializable]
public class ControllerGameSimple : MonoBehaviour {
    public Transform transformPenelope;
    public Camera camera1FollowWithZoom;
    public Camera camera2TopView;
    
    private CharacterController characterControllerPenelope;   
    /// <summary>
    /// Starts true, so the first B press switches to the top view.
    /// </summary>
    private bool isCamera1 = true;
    private GameObject gameObjectCamera1FollowWithZoom;
    private GameObject gameObjectCamera2TopView;
    private GameObject generatedSphere; 
    private float scaleConstantStart = 0.1f;
    private float scaleConstantEnd = 0.5f;
    private float scalingSmoothness = 0.1f;
	public void Start () {
       characterControllerPenelope =transformPenelope.GetComponent(typeof(CharacterController)) as CharacterController;
       gameObjectCamera1FollowWithZoom = camera1FollowWithZoom.gameObject;
       gameObjectCamera2TopView = camera2TopView.gameObject;
	}
	public void Update () {
	}
	public void ButtonATouchedDown () {
        // A single Move of 3 units up, done only when grounded, so presses in midair do nothing.
        if (characterControllerPenelope.isGrounded) characterControllerPenelope.Move(new Vector3(0,3,0));
	}
	public void ButtonBTouchedDown ()  {
        //switch between camera 1 and camera 2 when button B pressed
        if (!isCamera1) {
            gameObjectCamera2TopView.active = false;
            gameObjectCamera1FollowWithZoom.active = true;
        }
        else {
            gameObjectCamera1FollowWithZoom.active = false;
            gameObjectCamera2TopView.active = true;
        }
        isCamera1 =! isCamera1;   //is same with isCamera1 = !isCamera1 
    }
	public void ButtonCTouchedDownAndContinue ()  {
        characterControllerPenelope.Move(transformPenelope.forward * -0.01f);
    }
	public void ButtonDTouchedDown ()  {
        // Each press makes a new sphere and the field then refers only to the newest one.
        generatedSphere = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        generatedSphere.AddComponent(typeof(Rigidbody));
        generatedSphere.rigidbody.useGravity = false;
        generatedSphere.transform.position = transformPenelope.position + transformPenelope.rotation * new Vector3(0, 1.9f, 0.5f);
        generatedSphere.transform.localScale = new Vector3(scaleConstantStart, scaleConstantStart, scaleConstantStart);
    }
	public void ButtonDTouchedDownAndContinue ()  {
        generatedSphere.transform.position = transformPenelope.position + transformPenelope.rotation * new Vector3(0, 2.8f, 0.5f);
        // Each call moves the scale 10% of the way toward 0.1 + 0.5 × PingPong(time, 0.5) per
        // axis, a target that swings between 0.1 and 0.35.
        generatedSphere.transform.localScale = Vector3.Lerp(generatedSphere.transform.localScale, new Vector3(scaleConstantStart, scaleConstantStart, scaleConstantStart)+ new Vector3(scaleConstantEnd, scaleConstantEnd, scaleConstantEnd) * Mathf.PingPong(Time.time,scaleConstantEnd), scalingSmoothness);
    }  
	public void ButtonDRelease ()  {
        // An impulse of 15 along the character's facing; gravity was turned off at spawn, so the
        // sphere is not pulled down.
        generatedSphere.rigidbody.AddForce(transformPenelope.rotation * new Vector3(0, 0, 15), ForceMode.Impulse);	
    }   
    
}
