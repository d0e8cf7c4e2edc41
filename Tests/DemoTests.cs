/*
 * Drives the demo scene through Host, one input line per step, and checks the joystick's outputs
 * and textures, the four buttons' messages, Penelope's moves and animation, and both cameras.
 * xUnit builds a new instance per test, so the host field starts a fresh scene each time, and the
 * Get helpers find objects by name in whichever scene is current. Several tests change component
 * fields before their first Run so that frame already sees them.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class DemoTests {
	readonly Host host = new Host("demo", 960, 640);

	static JoystickCircle Stick => Get<JoystickCircle>("Joystick");

	static GUITexture Finger => Get<GUITexture>("ThumbFinger");

	static Vector3 Position(string name) => Get<Transform>(name).position;

	/// <summary>
	/// An empty line runs one frame with no touches; "wait 0.5" runs ceil(15 - 0.001) = 15 frames
	/// in all.
	/// </summary>
	void Run(params string[] lines) {
		foreach (string line in lines) host.Step(line);
	}

	[Fact]
	public void JoystickDragGivesAngleAndForceThenPinsAtRimAndResetsOnRelease() {
		// Moving 48 px right, half the 96 px radius, gives the cubic force 0.125 and a finger
		// inset of 48.
		Run("touch 0 Began 200 200", "touch 0 Moved 248 200");
		Assert.Equal(Math.PI / 2, Stick.outputAngleRad, 4);
		Assert.Equal(1, Stick.outputXY.x, 4);
		Assert.Equal(0.125, Stick.outputForce, 4);
		Assert.Equal(48, Finger.pixelInset.x, 3);
		Assert.True(Finger.color.a > 0);
		// 200 px up is past the rim, so force is pinned at 1 and the finger stops 96 px up.
		Run("touch 0 Moved 200 400");
		Assert.Equal(1, Stick.outputForce);
		Assert.Equal((0f, 96f), (Finger.pixelInset.x, Finger.pixelInset.y));
		// The empty line is the frame after release: outputs are zero while the finger is still on
		// its way back.
		Run("touch 0 Ended 200 400", "");
		Assert.Equal((0f, 0f), (Stick.outputForce, Stick.outputAngleRad));
		Assert.True(Finger.pixelInset.y > 0);
		Run("wait 0.5");
		Assert.Equal((0f, 0f, 0f), (Finger.pixelInset.y, Finger.color.a, Get<GUITexture>("ThumbArea").color.a));
	}

	/// <summary>
	/// Each mode's force at a distance ratio of 0.5.
	/// </summary>
	[Theory]
	[InlineData(OutputForceType.Linear, 0.5)]
	[InlineData(OutputForceType.Cubic, 0.125)]
	[InlineData(OutputForceType.Exponential, 0.3775)]
	public void ForceAtHalfTheRadiusFollowsTheForceType(OutputForceType type, double force) {
		Stick.forceOutputType = type;
		Run("touch 0 Began 200 200", "touch 0 Moved 200 248");
		Assert.Equal(force, Stick.outputForce, 4);
	}

	[Fact]
	public void FingerBeginningOnTheRightHalfDoesNotTakeTheStick() {
		// x = 700 is on the right half of a 960 px screen.
		Run("touch 0 Began 700 200", "touch 0 Moved 748 200");
		Assert.Equal(0, Stick.outputForce);
		Assert.Equal(0, Finger.color.a);
	}

	[Fact]
	public void WithoutDynamicLocationDistanceIsMeasuredFromTheAreasPlace() {
		Stick.isDynamicLocation = false;
		// With a fixed area, (192, 128) is 48 px right of its centre (144, 128), half the radius.
		Run("touch 0 Began 192 128");
		Assert.Equal(0.125, Stick.outputForce, 4);
		Assert.Equal(0.15f, Get<Transform>("ThumbArea").position.x);
	}

	[Fact]
	public void UsingTheStickActivatesTheOtherJoystickAndItsResetDeactivatesIt() {
		JoystickCircle other = Scenes.Joystick("Other");
		other.isActive = false;
		Stick.otherJoystickToControl = other;
		Run("touch 0 Began 200 200", "touch 0 Moved 248 200");
		Assert.True(other.isActive);
		// A frame without touch 0 ends the drag and resets the stick.
		Run("");
		Assert.False(other.isActive);
	}

	[Fact]
	public void ButtonSendsDownHeldAndUpInsideAndShowsItsOverImage() {
		Run("touch 1 Began 864 320");
		Assert.Equal("ButtonDOver", Get<GUITexture>("ButtonD").texture.name);
		Assert.Equal(new Vector3(0, 1.9f, 0.5f).ToString(), Position("Sphere").ToString());
		Assert.Equal(0.1f, Get<Transform>("Sphere").localScale.x);
		Run("touch 1 Stationary 864 320", "touch 1 Moved 870 320");
		Assert.Equal(2.8f, Position("Sphere").y);
		Assert.InRange(Get<Transform>("Sphere").localScale.x, 0.1f, 0.35f);
		Run("touch 1 Ended 870 320");
		Assert.Equal(new Vector3(0, 0, 15).ToString(), Get<Rigidbody>("Sphere").velocity.ToString());
		Assert.Equal("ButtonD", Get<GUITexture>("ButtonD").texture.name);
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("error") || l.StartsWith("exception"));
	}

	[Fact]
	public void SlidingOffTheButtonSendsUpOutside() {
		// x = 700 is left of ButtonD's 816 px edge, so the release is up outside, which also sends
		// ButtonDRelease.
		Run("touch 1 Began 864 320", "touch 1 Moved 700 320");
		Assert.Equal(15, Get<Rigidbody>("Sphere").velocity.z);
		Assert.False(Get<ControllerGUIButton>("ButtonD").isOverImage);
	}

	[Fact]
	public void SecondFingerIsIgnoredWhileTheFirstHoldsTheButton() {
		// Touch 2 lands on ButtonD while touch 1 holds it; touch 1 is never released here.
		Run("touch 1 Began 864 320", "touch 1 Stationary 864 320; touch 2 Began 860 320", "touch 1 Stationary 864 320; touch 2 Ended 860 320");
		Assert.Single(Engine.Objects, o => o.name == "Sphere");
		Assert.Equal(0, Get<Rigidbody>("Sphere").velocity.z);
	}

	[Fact]
	public void ButtonALiftsPenelopeOnlyWhenGrounded() {
		// ButtonA at (624, 128); the second press finds Penelope at y 3, not grounded, and Camera2
		// has followed to 20 + 3.
		Run("touch 1 Began 624 128", "touch 1 Ended 624 128");
		Assert.Equal(3, Position("Penelope").y);
		Run("touch 1 Began 624 128", "touch 1 Ended 624 128");
		Assert.Equal(3, Position("Penelope").y);
		Assert.Equal(23, Position("Camera2").y);
	}

	[Fact]
	public void ButtonBSwitchesCamerasEachPress() {
		Run("touch 1 Began 864 128", "touch 1 Ended 864 128");
		Assert.Equal((false, true), (Get<Camera>("Camera1").gameObject.active, Get<Camera>("Camera2").gameObject.active));
		Run("touch 1 Began 864 128", "touch 1 Ended 864 128");
		Assert.Equal((true, false), (Get<Camera>("Camera1").gameObject.active, Get<Camera>("Camera2").gameObject.active));
	}

	[Fact]
	public void ButtonCHeldStepsPenelopeBackRunningThenIdle() {
		Animation animation = Get<Animation>("Penelope");
		// ButtonC at (624, 320), held for three frames.
		Run("touch 1 Began 624 320", "touch 1 Stationary 624 320", "touch 1 Stationary 624 320");
		Assert.Equal(-0.02, Position("Penelope").z, 4);
		Assert.True(animation.IsPlaying("run"));
		Assert.Equal(0.2875, animation["run"].speed, 4);
		Run("touch 1 Ended 624 320", "");
		Assert.True(animation.IsPlaying("idle"));
	}

	[Fact]
	public void OnEndGameStopsTheAnimationController() {
		Get<Transform>("Penelope").SendMessage("OnEndGame");
		Run("touch 1 Began 624 320", "touch 1 Stationary 624 320", "touch 1 Stationary 624 320");
		Assert.False(Get<Animation>("Penelope").IsPlaying("run"));
	}

	[Fact]
	public void Camera1KeepsItsOffsetAndTurnsWithTheStick() {
		// One frame of force 0.125 at 1/30 s yaws Camera1 0.125/30 degrees left, read back just
		// under 360.
		Run("touch 1 Began 624 128", "touch 0 Began 200 200", "touch 0 Moved 248 200");
		Assert.Equal(new Vector3(0, 8, -10).ToString(), Position("Camera1").ToString());
		Assert.Equal(360 - 0.125 / 30, Get<Transform>("Camera1").rotation.eulerAngles.y, 3);
		Get<FollowTransformExt>("Camera1").faceForward = true;
		Get<Transform>("Penelope").rotation = Quaternion.Euler(0, 90, 0);
		Run("");
		Assert.Equal(90, Get<Transform>("Camera1").rotation.eulerAngles.y, 3);
	}

	[Fact]
	public void YawIsLimitedToSixtyDegreesEitherWay() {
		FollowTransformExt follow = Get<FollowTransformExt>("Camera1");
		// Angles below 0 read as near 360, so 270 is clamped to 300 and 90 to 60.
		Assert.Equal(new float[] { 60, 300, 30, 330 }, new float[] { 90, 270, 30, 330 }.Select(a => follow.limitAngle(a, 60)));
	}

	[Fact]
	public void TopCameraFacesPenelopesForwardWhenAsked() {
		Get<FollowTransformPenelope>("Camera2").faceForward = true;
		Get<Transform>("Penelope").rotation = Quaternion.Euler(0, 90, 0);
		Run("");
		Assert.Equal(new Vector3(1, 0, 0).ToString(), Get<Transform>("Camera2").forward.ToString());
		Assert.Equal(new Vector3(0, 20, 0).ToString(), Position("Camera2").ToString());
	}
}
