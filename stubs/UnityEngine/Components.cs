// Stand-in for the Unity engine, which is not rebuilt: the built-in components and blank assets.
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object { }

	public class AudioClip : Object { }

	public class GUISkin : Object { }

	/// <summary>
	/// On screen a rect centred on (position.x*W, position.y*H), localScale.x*W by localScale.y*H,
	/// moved by pixelInset.x/.y and grown by pixelInset.width/.height.
	/// </summary>
	public class GUITexture : Behaviour {
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition) {
			Vector3 position = transform.position, scale = transform.localScale;
			float width = scale.x * Screen.width, height = scale.y * Screen.height;
			return new Rect(position.x * Screen.width - width / 2 + pixelInset.x, position.y * Screen.height - height / 2 + pixelInset.y,
				width + pixelInset.width, height + pixelInset.height).Contains(screenPosition);
		}
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	/// <summary>What it plays goes to the log.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play() => PlayOneShot(clip);

		public void PlayOneShot(AudioClip clip) => Engine.Log.Add("sound " + clip?.name);
	}

	/// <summary>Moves on and above the ground plane y = 0.</summary>
	public class CharacterController : Component {
		Vector3 moved, movedBefore;
		int frame;

		public bool isGrounded => transform.position.y <= 0;

		/// <summary>What Move covered in the previous frame, over its deltaTime.</summary>
		public Vector3 velocity {
			get { NextFrame(); return movedBefore / Time.deltaTime; }
		}

		public void Move(Vector3 motion) {
			NextFrame();
			Vector3 from = transform.position, to = from + motion;
			if (to.y < 0) to.y = 0;
			transform.position = to;
			moved = moved + (to - from);
		}

		void NextFrame() {
			if (frame == Time.frameCount) return;
			movedBefore = frame == Time.frameCount - 1 ? moved : Vector3.zero;
			moved = Vector3.zero;
			frame = Time.frameCount;
		}
	}

	public enum ForceMode { Force, Impulse }

	/// <summary>Physics does not move bodies: forces only change velocity.</summary>
	public class Rigidbody : Component {
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
			velocity = velocity + force / mass * (mode == ForceMode.Impulse ? 1 : Time.deltaTime);
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState {
		public float speed = 1;
		public float length = 1;
		public WrapMode wrapMode;
		internal float time;
		internal bool playing;
	}

	/// <summary>States by name, made on first use. Animation.wrapMode applies to states whose own is not set.</summary>
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : states[name] = new AnimationState();

		public bool IsPlaying(string name) => this[name].playing;

		/// <summary>Starts the state from time 0, unless it is playing already, and stops the others.</summary>
		public void Play(string animation) {
			AnimationState state = this[animation];
			foreach (AnimationState other in states.Values)
				if (other != state) other.playing = false;
			if (!state.playing) state.time = 0;
			state.playing = true;
		}

		public void CrossFade(string animation) => Play(animation);

		internal void Advance() {
			foreach (AnimationState state in states.Values) {
				if (!state.playing) continue;
				state.time += Time.deltaTime * state.speed;
				if ((state.wrapMode == WrapMode.Default ? wrapMode : state.wrapMode) == WrapMode.Once && state.time >= state.length - 1e-4f)
					state.playing = false;
			}
		}
	}
}
