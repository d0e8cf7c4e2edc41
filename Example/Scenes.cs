// The host's part: each scene built as its scene file would hold it. Art is blank named objects.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each builder creates its objects by name, wires their components and returns a closure that
/// reads their live state, so every status line reflects the frames run so far.
/// </summary>
public static class Scenes {
	public static readonly string[] Names = { "demo-menu", "demo", "menu", "farm" };
	/// <summary>
	/// The animation names Playing checks, in this order; a playing clip not listed here never
	/// appears in a status.
	/// </summary>
	static readonly string[] clips = { "idle", "run", "jumpAttack", "roar", "bite" };

	/// <summary>Builds the scene and gives back its status line.</summary>
	public static Func<string> Build(string scene) {
		// Host has already started a new scene before this runs, so an unknown name throws with
		// that empty scene in place.
		switch (scene) {
			case "demo-menu": return DemoMenu();
			case "demo": return Demo();
			case "menu": return Menu();
			case "farm": return Farm();
			default: throw new ArgumentException("unknown scene " + scene);
		}
	}

	static Func<string> DemoMenu() {
		ControllerMenu menu = new GameObject("Menu").AddComponent<ControllerMenu>();
		menu.skinIPhone3 = new GUISkin { name = "iPhone3" };
		menu.skinIPhone4 = new GUISkin { name = "iPhone4" };
		// The ?. gives an empty skin name until ControllerMenu sets GUI.skin, and the drawn texts
		// keep Engine.Texts' order.
		return () => "skin " + GUI.skin?.name + "; drawn: " + string.Join(" | ", Engine.Texts);
	}

	/// <summary>The menu's sixth scene: dynamic joystick, visible on touch, cubic, four buttons.</summary>
	static Func<string> Demo() {
		GameObject penelope = new GameObject("Penelope");
		penelope.AddComponent<CharacterController>();
		Animation animation = penelope.AddComponent<Animation>();
		penelope.AddComponent<AnimationControllerExt>().animationTarget = animation;
		new GameObject("animtest").AddComponent<GUIText>();
		JoystickCircle joystick = Joystick("Joystick");
		// At half the radius DemoTests expect a cubic force of 0.125, which is 0.5 cubed.
		joystick.forceOutputType = OutputForceType.Cubic;
		ControllerGameSimple game = new GameObject("GameController").AddComponent<ControllerGameSimple>();
		// Each button names the messages for touch down, held, up inside and up outside, sent to
		// game's object, with null meaning none; at 960x640 ButtonA's centre is (624, 128) and
		// ButtonD's (864, 320).
		ControllerGUIButton[] buttons = {
			Button("ButtonA", 0.65f, 0.2f, game, "ButtonATouchedDown", null, null, null),
			Button("ButtonB", 0.9f, 0.2f, game, "ButtonBTouchedDown", null, null, null),
			Button("ButtonC", 0.65f, 0.5f, game, null, "ButtonCTouchedDownAndContinue", null, null),
			Button("ButtonD", 0.9f, 0.5f, game, "ButtonDTouchedDown", "ButtonDTouchedDownAndContinue", "ButtonDRelease", "ButtonDRelease")
		};
		// FollowTransformExt keeps Camera1's offset of 5 up and 10 back from Penelope, so lifting
		// her by 3 moves the camera to (0, 8, -10).
		Camera camera1 = Camera("Camera1", new Vector3(0, 5, -10));
		FollowTransformExt follow = camera1.gameObject.AddComponent<FollowTransformExt>();
		follow.targetTransform = penelope.transform;
		follow.joystickToControl = joystick;
		Camera camera2 = Camera("Camera2", new Vector3(0, 20, 0));
		camera2.transform.rotation = Quaternion.Euler(90, 0, 0);
		camera2.gameObject.AddComponent<FollowTransformPenelope>().targetTransform = penelope.transform;
		game.transformPenelope = penelope.transform;
		game.camera1FollowWithZoom = camera1;
		game.camera2TopView = camera2;
		Component[] thumbs = joystick.GetComponentsInChildren(typeof(GUITexture));
		GUITexture area = (GUITexture)thumbs[0], finger = (GUITexture)thumbs[1];
		return () => {
			// Looked up on every status call because the Sphere appears only once ButtonD is
			// pressed; LastOrDefault takes the newest if there are several.
			GameObject sphere = Engine.Objects.LastOrDefault(o => o.name == "Sphere");
			return "joystick angle " + N(joystick.outputAngleRad) + " xy " + joystick.outputXY + " force " + N(joystick.outputForce)
				+ " finger inset (" + N(finger.pixelInset.x) + ", " + N(finger.pixelInset.y) + ") alpha area " + N(area.color.a) + " finger " + N(finger.color.a)
				+ "; Penelope " + penelope.transform.position + " " + Playing(animation)
				+ "; active " + Active(camera1.gameObject, camera2.gameObject) + ", Camera1 angles " + camera1.transform.rotation.eulerAngles
				+ "; sphere " + (sphere == null ? "none" : sphere.transform.position + " scale " + sphere.transform.localScale + " velocity " + sphere.rigidbody.velocity)
				+ "; pressed " + Pressed(buttons);
		};
	}

	/// <summary>The game's main menu.</summary>
	static Func<string> Menu() {
		GameObject menuObject = new GameObject("Menu");
		MenuScript2 menu = menuObject.AddComponent<MenuScript2>();
		menuObject.AddComponent<AudioSource>();
		menu.cheersound = new AudioClip { name = "cheer" };
		GameObject high = new GameObject("highcontainer"), score = new GameObject("highscore");
		// highcontainer is the object MenuTests see hidden once a play button is released.
		score.transform.parent = high.transform;
		GUIText scoreText = score.AddComponent<GUIText>();
		new GameObject("btnselectsound").AddComponent<AudioSource>().clip = new AudioClip { name = "click" };
		menu.loadingobj = new GameObject("loading");
		menu.loadingobj.active = false;
		// Every menu button sends a message only on touch up inside; on 960x640 btnplay's centre
		// is (480, 448) and btnplaynight's (480, 352).
		menu.btnplay = Button("btnplay", 0.5f, 0.7f, menu, null, null, "play", null).gameObject;
		menu.btnplaynight = Button("btnplaynight", 0.5f, 0.55f, menu, null, null, "playnight", null).gameObject;
		menu.btnmoregames = Button("btnmoregames", 0.5f, 0.4f, menu, null, null, "moregames", null).gameObject;
		// The objects whose active flags the status lists, in this order; btnquit, btnsetting and
		// btnrate are reachable only here and by name.
		GameObject[] shown = { menu.loadingobj, menu.btnplay, menu.btnplaynight, menu.btnmoregames,
			Button("btnquit", 0.8f, 0.1f, menu, null, null, "quit", null).gameObject,
			Button("btnsetting", 0.5f, 0.25f, menu, null, null, "setting", null).gameObject,
			Button("btnrate", 0.2f, 0.1f, menu, null, null, "rate", null).gameObject, high };
		return () => "highscore " + scoreText.text + "; active " + Active(shown);
	}

	/// <summary>farmsceneday: the Dino, its action buttons, things to hit and the field-of-view slider.</summary>
	static Func<string> Farm() {
		GameObject dino = new GameObject("Dino");
		dino.AddComponent<CharacterController>();
		Animation animation = dino.AddComponent<Animation>();
		dino.AddComponent<AudioSource>();
		AnimationControllerExt controller = dino.AddComponent<AnimationControllerExt>();
		controller.animationTarget = animation;
		// AudioSource logs "sound NAME", so each clip's name shows in the log which kind of thing
		// was hit.
		collisiontest hits = dino.AddComponent<collisiontest>();
		hits.vegecollideclip = new AudioClip { name = "vegetable" };
		hits.carcollideclip = new AudioClip { name = "car" };
		hits.peoplecollideclip = new AudioClip { name = "people" };
		hits.othercollideclip = new AudioClip { name = "other" };
		// The status reads texts[1] as score, texts[2] as objname and texts[0] as animtest; only
		// score starts with a value.
		GUIText[] texts = { Text("animtest", null), Text("score", "0"), Text("objname", null) };
		// Held sends the start message and either kind of release sends the end; at 1024x768 the
		// centres are (768, 115.2) and (921.6, 115.2).
		ControllerGUIButton[] buttons = {
			Button("ButtonA", 0.75f, 0.15f, controller, null, "playAnimationAttackStart", "playAnimationAttackEnd", "playAnimationAttackEnd"),
			Button("ButtonB", 0.9f, 0.15f, controller, null, "playAnimationDefenceStart", "playAnimationDefenceEnd", "playAnimationDefenceEnd")
		};
		foreach (ControllerGUIButton button in buttons) {
			SetupScale scale = button.gameObject.AddComponent<SetupScale>();
			scale.aspectRatioTypeInEditorMode = AspectRatioExtended.iPhone;
			// Against a 3:2 editor aspect on a 4:3 screen, fitting shrinks ButtonA's height to
			// 0.15 x (4/3)/(3/2) ≈ 0.133 and filling widens ButtonB to 0.1 x (3/2)/(4/3) ≈ 0.112.
			scale.scalingMode = button == buttons[0] ? ScaleModeExtended.ScaleToFit : ScaleModeExtended.ScaleToFill;
		}
		GameObject gui = new GameObject("GUI");
		gui.AddComponent<AudioSource>();
		GUIDebug debug = gui.AddComponent<GUIDebug>();
		debug.roarclip = new AudioClip { name = "roar" };
		debug.myplayer = dino;
		debug.guiTextureTransformButtonA = buttons[0].transform;
		debug.guiTextureTransformButtonB = buttons[1].transform;
		Camera camera = Camera("Main Camera", new Vector3(0, 6, -12));
		// The camera keeps its (0, 6, -12) offset from the Dino: with the Dino at (5, 0, 1) it
		// moves to (5, 6, -11).
		camera.gameObject.AddComponent<FollowTransformPenelope>().targetTransform = dino.transform;
		camera.gameObject.AddComponent<guimanage>();
		string[] things = { "carrot_1", "red_car_2", "farmer_3", "haystack_6" }, tags = { "vegetable", "car", "people", "Untagged" };
		for (int i = 0; i < things.Length; i++) {
			GameObject thing = new GameObject(things[i]) { tag = tags[i] };
			thing.transform.position = new Vector3(2 * i - 3, 0, 5);
			thing.AddComponent<Rigidbody>().isKinematic = true;
			thing.AddComponent<Collider>().isTrigger = true;
		}
		// "left" lists the things still in the scene, in Engine.Objects order, with duplicate
		// names merged by Intersect.
		return () => "score " + texts[1].text + " objname \"" + texts[2].text + "\" animtest \"" + texts[0].text + "\"; Dino " + Playing(animation)
			+ "; field of view " + N(camera.fieldOfView) + "; ButtonA scale " + buttons[0].transform.localScale + " ButtonB scale " + buttons[1].transform.localScale
			+ " pressed " + Pressed(buttons) + "; left " + string.Join(" ", Engine.Objects.Select(o => o.name).Intersect(things));
	}

	static GUIText Text(string name, string text) {
		GUIText guiText = new GameObject(name).AddComponent<GUIText>();
		guiText.text = text;
		return guiText;
	}

	/// <summary>A JoystickCircle with its "ThumbArea" and "ThumbFinger" children, on the left half.</summary>
	public static JoystickCircle Joystick(string name) {
		GameObject stick = new GameObject(name);
		Picture("ThumbArea", 0.15f, 0.2f, 0.2f, 0.3f).transform.parent = stick.transform;
		Picture("ThumbFinger", 0.15f, 0.2f, 0.1f, 0.15f).transform.parent = stick.transform;
		JoystickCircle joystick = stick.AddComponent<JoystickCircle>();
		// At 960 px wide DemoTests find the rim 96 px from the centre, where the finger's inset
		// stops.
		joystick.radiusThumbAreaRatio = 0.1f;
		return joystick;
	}

	/// <summary>
	/// Position and scale are screen fractions that GUITexture.HitTest multiplies by the screen
	/// size; naming the texture after the object lets its name tell the normal image from the over
	/// one.
	/// </summary>
	static GUITexture Picture(string name, float x, float y, float width, float height) {
		GameObject picture = new GameObject(name);
		picture.transform.position = new Vector3(x, y, 0);
		picture.transform.localScale = new Vector3(width, height, 1);
		GUITexture texture = picture.AddComponent<GUITexture>();
		texture.texture = new Texture { name = name };
		return texture;
	}

	/// <summary>A GUITexture with a normal and an over texture, sending to target's object.</summary>
	static ControllerGUIButton Button(string name, float x, float y, MonoBehaviour target, string down, string held, string upInside, string upOutside) {
		// Every button is 0.1 x 0.15 of the screen, 96x96 px at 960x640, and its over image is
		// named NAME + "Over".
		ControllerGUIButton button = Picture(name, x, y, 0.1f, 0.15f).gameObject.AddComponent<ControllerGUIButton>();
		button.imageOver = new Texture { name = name + "Over" };
		button.scriptControllerGUI = target;
		button.functionTouchDown = down;
		button.functionTouchedDownAndContinue = held;
		button.functionTouchUpInside = upInside;
		button.functionTouchUpOutside = upOutside;
		return button;
	}

	static Camera Camera(string name, Vector3 position) {
		GameObject camera = new GameObject(name);
		camera.transform.position = position;
		return camera.AddComponent<Camera>();
	}

	/// <summary>
	/// IsPlaying goes through the Animation's indexer, so each listed clip it has not seen yet gets
	/// a stopped state.
	/// </summary>
	static string Playing(Animation animation) => string.Join(" ", clips.Where(animation.IsPlaying));

	static string Active(params GameObject[] objects) => string.Join(" ", objects.Where(o => o.active).Select(o => o.name));

	static string Pressed(ControllerGUIButton[] buttons) => string.Join(" ", buttons.Where(b => b.isOverImage).Select(b => b.gameObject.name));

	/// <summary>
	/// Adding 0.0 turns a rounded negative zero into 0, so -0.00001 prints as 0 rather than -0.
	/// </summary>
	static string N(float value) => (Math.Round(value, 4) + 0.0).ToString(CultureInfo.InvariantCulture);
}
