using UnityEngine;

/// <summary>
/// Sends animation calls for the button presses and picks the clip each frame from horizontal
/// speed. Moving always wins over button clips.
/// </summary>
[System.Serializable]
public class AnimationControllerExt : MonoBehaviour {

	public Animation animationTarget;
	
    public float maxForwardSpeed = 6.0f;
    public float maxBackwardSpeed = 3.0f;
    public float maxSidestepSpeed = 4.0f;

    private CharacterController character;
	
	private Transform thisTransform ;
	
    private bool jumping = false;
    private int minUpwardSpeed = 2;
	
	/// <summary>
	/// 0x01 is set by the Start calls and 0x00 by the End calls. 255 holds until the first press,
	/// so no button clip runs before then.
	/// </summary>
	private byte buttonAStatus = 255; //0x00 end 0x01 start 0xff unavailable
	private byte buttonBStatus = 255; //0x00 end 0x01 start 0xff unavailable
	private byte buttonCStatus = 255; //0x00 end 0x01 start 0xff unavailable

    public void Start() 
    {
				GameObject.Find("animtest").guiText.text = "hello start";
        character = GetComponent(typeof(CharacterController)) as CharacterController;
		thisTransform = transform;
		// Every clip loops by default. GUIDebug switches jumpAttack and roar to Once so they end
		// and let run or idle resume.
		animationTarget.wrapMode = WrapMode.Loop;
	}
	public void OnEndGame() 
    {
     	// disable this controller when the game is over
       	this.enabled = false;    
    }
	public void playAnimationAttackStart()
	{
		GameObject.Find("animtest").guiText.text = "hello";
		animationTarget.CrossFade("jumpAttack");
		buttonAStatus = 0x01;
	}
	public void playAnimationAttackEnd()
	{
		buttonAStatus = 0x00;
	}
	
	public void playAnimationDefenceStart()
	{
		buttonBStatus = 0x01;
	}
	public void playAnimationDefenceEnd()
	{
		buttonBStatus = 0x00;
	}
    public void Update() 
    {
		Vector3 velocity = character.velocity;
		
		// Find out how fast we are and in what direction we are heading
		Vector3 XZVelocity = velocity;
		
		// Cull out the Y-component of velocity so we can find the magnitude.
		XZVelocity.y = 0;
		float speed = XZVelocity.magnitude;
		
		float dot = Vector3.Dot(thisTransform.up, velocity);
		
		// Normalized speed. 
		// We clamp it to 1/4-1 when moving so that the animation never really stops.
		float nspeed = 0;
		if (speed>0) { 
			// Example: speed 3 with maxForwardSpeed 6 gives 0.5, so run plays at Lerp(0.25, 1,
			// 0.5) = 0.625. Lerp clamps above 1, so faster movement plays at 1.
			nspeed = Mathf.Clamp(Mathf.Abs(speed/maxForwardSpeed), 0, maxForwardSpeed);
			animationTarget["run"].speed = Mathf.Lerp(0.25f, 1.0f, nspeed);
			if( (!animationTarget.animation.IsPlaying("jumpAttack")) &&
				 (!animationTarget.animation.IsPlaying("roar")) &&
				 (!animationTarget.animation.IsPlaying("bite")) )
				animationTarget.CrossFade("run");
		}//if(speed>0)
		else if( (speed==0)&&(buttonAStatus==0x01) )
		{
			// There is no IsPlaying check here, so holding A while standing overrides roar and
			// bite.
			animationTarget.CrossFade("jumpAttack");
		}
		else if( (speed==0)&&(buttonBStatus==0x01) )
		{
			if( (!animationTarget.animation.IsPlaying("jumpAttack")) &&
				 (!animationTarget.animation.IsPlaying("bite")) &&
				 (!animationTarget.animation.IsPlaying("run")) )
				animationTarget.CrossFade("roar");
		}
		else if( (speed==0)&&(buttonCStatus==0x01) )
		{
			if( (!animationTarget.animation.IsPlaying("jumpAttack")) &&
				 (!animationTarget.animation.IsPlaying("roar")) &&
				 (!animationTarget.animation.IsPlaying("run")) )
				animationTarget.CrossFade("bite");
		}
		else
		{
			// Idle waits until any one-shot clip has finished.
			if( (!animationTarget.animation.IsPlaying("jumpAttack")) &&
			 (!animationTarget.animation.IsPlaying("roar")) &&
			 (!animationTarget.animation.IsPlaying("bite")) )
				animationTarget.CrossFade("idle");
		}
 	}
}
