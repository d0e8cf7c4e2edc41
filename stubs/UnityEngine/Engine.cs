// Stand-in for the Unity engine, which is not rebuilt: the frame loop, driven by the host, and the log
// of what the engine would play or show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<string> Log = new List<string>();
		/// <summary>The texts that GUI drew in the last frame.</summary>
		public static readonly List<string> Texts = new List<string>();
		internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();

		sealed class Routine {
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		/// <summary>The scene's objects that are not destroyed, in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed);

		public static void NewScene(int width, int height) {
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			Log.Clear();
			Texts.Clear();
			Time.time = 0;
			Time.frameCount = 0;
			Input.touches = new Touch[0];
			GUI.skin = null;
			Screen.SetResolution(width, height, true);
		}

		/// <summary>
		/// One frame: time, touches, Awake and Start before a behaviour's first Update, the contacts
		/// the host sends, Update, coroutines, animations, then OnGUI, in the order behaviours were added.
		/// </summary>
		public static void Frame(Touch[] touches, Action contacts = null) {
			Time.frameCount++;
			Time.time += Time.deltaTime;
			Input.touches = touches;
			foreach (MonoBehaviour behaviour in Running().Where(b => !b.started)) {
				behaviour.started = true;
				Call(behaviour, "Awake");
				Call(behaviour, "Start");
			}
			contacts?.Invoke();
			foreach (MonoBehaviour behaviour in Running()) Call(behaviour, "Update");
			foreach (Routine routine in routines.ToList())
				if (routine.frame < Time.frameCount && Time.time >= routine.resumeAt - 1e-4f) Step(routine);
			foreach (GameObject o in Objects.Where(o => o.active))
				foreach (Animation animation in o.components.OfType<Animation>().Where(a => a.enabled)) animation.Advance();
			Texts.Clear();
			foreach (MonoBehaviour behaviour in Running()) Call(behaviour, "OnGUI");
		}

		static List<MonoBehaviour> Running() => behaviours.Where(b => b.enabled && !b.destroyed && b.gameObject.active).ToList();

		static void Call(MonoBehaviour behaviour, string name) {
			MethodInfo method = behaviour.GetType().GetMethod(name, Flags, Type.EmptyTypes);
			if (method != null) Invoke(behaviour, method, null);
		}

		/// <summary>A method that returns IEnumerator is started as a coroutine; a script's exception is logged.</summary>
		internal static void Invoke(MonoBehaviour behaviour, MethodInfo method, object[] args) {
			try {
				if (method.Invoke(behaviour, args) is IEnumerator routine) StartCoroutine(routine);
			}
			catch (TargetInvocationException e) {
				LogException(e.InnerException);
			}
		}

		internal static void StartCoroutine(IEnumerator body) {
			Routine routine = new Routine { body = body };
			routines.Add(routine);
			Step(routine);
		}

		/// <summary>null resumes next frame; WaitForSeconds in the first frame at least that much later.</summary>
		static void Step(Routine routine) {
			routine.frame = Time.frameCount;
			bool more = false;
			try {
				more = routine.body.MoveNext();
			}
			catch (Exception e) {
				LogException(e);
			}
			if (!more) routines.Remove(routine);
			else routine.resumeAt = routine.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}

		static void LogException(Exception e) {
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Log.Add("exception: " + e.GetType().Name + ": " + e.Message);
		}
	}
}
