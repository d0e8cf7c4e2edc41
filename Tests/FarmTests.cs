/*
 * Drives the farm scene at 1024x768 and checks the Dino's animations and roar from its two
 * buttons, the scoring, naming and clearing of things it hits, the field-of-view slider, button
 * rescaling for the screen's aspect and the camera's follow. Sounds and messages are checked in
 * the log lines a Step returns; texts and transforms are read from the scene afterwards.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class FarmTests {
	/// <summary>
	/// At 1024x768 ButtonA's centre is (768, 115.2) and ButtonB's (921.6, 115.2).
	/// </summary>
	readonly Host host = new Host("farm", 1024, 768);

	static Animation Dino => Get<Animation>("Dino");

	static string Text(string name) => GameObject.Find(name).guiText.text;

	[Fact]
	public void ButtonAPlaysJumpAttackOnceWithTheRoarAndHoldsItWhileHeld() {
		host.Step("");
		Assert.Equal("hello start", Text("animtest"));
		Assert.Contains("sound roar", host.Step("touch 0 Began 768 115"));
		Assert.True(Dino.IsPlaying("jumpAttack"));
		Assert.Equal(WrapMode.Once, Dino["jumpAttack"].wrapMode);
		// 36 held frames are 1.2 s at 1/30 s a frame.
		for (int frame = 0; frame < 36; frame++) host.Step("touch 0 Stationary 768 115");
		Assert.Equal("hello", Text("animtest"));
		Assert.True(Dino.IsPlaying("jumpAttack"));
		host.Step("touch 0 Ended 768 115");
		host.Step("wait 1");
		Assert.True(Dino.IsPlaying("idle"));
	}

	[Fact]
	public void ButtonBPlaysRoarOnceThenIdleResumes() {
		Assert.Equal(new[] { "sound roar" }, host.Step("touch 0 Began 921 115").Skip(2));
		host.Step("touch 0 Ended 921 115");
		Assert.True(Dino.IsPlaying("roar"));
		host.Step("wait 1");
		Assert.True(Dino.IsPlaying("idle"));
	}

	[Fact]
	public void ButtonStatusIsPressedWhileHeldDashWhenNotAndNoneWithoutButton() {
		GUIDebug debug = Get<GUIDebug>("GUI");
		host.Step("touch 0 Began 768 115");
		Assert.Equal(("Pressed", " - ", "None"), (debug.getStatusOfButton(debug.guiTextureTransformButtonA),
			debug.getStatusOfButton(debug.guiTextureTransformButtonB), debug.getStatusOfButton(null)));
	}

	[Fact]
	public void HitThingIsKnockedOverScoredNamedThenCleared() {
		host.Step("");
		Assert.Equal(new[] { "this is ontriggerenter", "sound vegetable" }, host.Step("trigger Dino carrot_1"));
		Assert.Equal(("1", "carrot  "), (Text("score"), Text("objname")));
		Assert.False(Get<Collider>("carrot_1").isTrigger);
		Assert.False(Get<Rigidbody>("carrot_1").isKinematic);
		// AddForce in Force mode scales by deltaTime over mass 1, so a push of (100, 10, 0) for
		// one frame leaves velocity (100, 10, 0)/30.
		Assert.Equal(new Vector3(100, 10, 0) / 30 + "", Get<Rigidbody>("carrot_1").velocity + "");
		// "wait 0.9" is 27 frames and "wait 0.1" three more, so objname clears within one second
		// of the hit and the carrot is gone within two.
		host.Step("wait 0.9");
		Assert.Equal("carrot  ", Text("objname"));
		host.Step("wait 0.1");
		Assert.Equal("", Text("objname"));
		host.Step("wait 0.9");
		Assert.NotNull(GameObject.Find("carrot_1"));
		host.Step("wait 0.1");
		Assert.Null(GameObject.Find("carrot_1"));
	}

	[Fact]
	public void EachTagScoresItsPoints() {
		// Points add by tag: car 10, people 20, Untagged 1.
		host.Step("");
		host.Step("trigger Dino red_car_2");
		Assert.Equal(("10", "red car  "), (Text("score"), Text("objname")));
		host.Step("trigger Dino farmer_3");
		Assert.Equal("30", Text("score"));
		Assert.Contains("sound other", host.Step("trigger Dino haystack_6"));
		Assert.Equal(("31", "haystack 6"), (Text("score"), Text("objname")));
	}

	[Fact]
	public void CollisionPrintsTheOthersName() {
		Assert.Equal(new[] { "this is oncollsionenterfarmer_3" }, host.Step("collide Dino farmer_3").Skip(2));
	}

	[Fact]
	public void SliderSetsTheFieldOfViewOnceTouched() {
		host.Step("");
		Assert.Equal(60, Get<Camera>("Main Camera").fieldOfView);
		host.Step("touch 1 Began 1000 384");
		host.Step("touch 1 Ended 1000 384");
		Assert.Equal(85, Get<Camera>("Main Camera").fieldOfView, 3);
	}

	[Fact]
	public void ButtonsAreFittedAndFilledOnANarrowerOrWiderScreenThanTheEditors() {
		// Fitting shrinks ButtonA's height to 0.15 x (4/3)/(3/2) ≈ 0.133; filling widens ButtonB
		// to 0.1 x (3/2)/(4/3) ≈ 0.112.
		host.Step("");
		Assert.Equal("(0.1, 0.133, 1)", Get<Transform>("ButtonA").localScale + "");
		Assert.Equal("(0.112, 0.15, 1)", Get<Transform>("ButtonB").localScale + "");
		// The new Host replaces the scene, so Get now finds its buttons; a 3:2 screen against an
		// iPad editor aspect swaps which side changes.
		Host wider = new Host("farm", 960, 640);
		Get<SetupScale>("ButtonA").aspectRatioTypeInEditorMode = Get<SetupScale>("ButtonB").aspectRatioTypeInEditorMode = AspectRatioExtended.iPad;
		wider.Step("");
		Assert.Equal("(0.089, 0.15, 1)", Get<Transform>("ButtonA").localScale + "");
		Assert.Equal("(0.1, 0.169, 1)", Get<Transform>("ButtonB").localScale + "");
	}

	[Fact]
	public void SameAspectOrNoEditorAspectLeavesTheScale() {
		new Host("farm", 960, 640).Step("");
		Assert.Equal(new Vector3(0.1f, 0.15f, 1) + "", Get<Transform>("ButtonA").localScale + "");
		// Step acts on the engine's current scene, so the field's host steps the scene this
		// constructor built.
		new Host("farm", 1024, 768);
		Get<SetupScale>("ButtonB").aspectRatioTypeInEditorMode = AspectRatioExtended.NAN;
		Assert.Contains("error: Current Aspect Ratio should be set to use scaling!", host.Step(""));
		Assert.Equal(new Vector3(0.1f, 0.15f, 1) + "", Get<Transform>("ButtonB").localScale + "");
	}

	[Fact]
	public void MainCameraFollowsTheDino() {
		host.Step("");
		// Moved between frames; the camera keeps its (0, 6, -12) offset.
		Get<Transform>("Dino").position = new Vector3(5, 0, 1);
		host.Step("");
		Assert.Equal(new Vector3(5, 6, -11) + "", Get<Transform>("Main Camera").position + "");
	}
}
