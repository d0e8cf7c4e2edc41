// The host's part: builds a scene and turns a line of typed input into frames of the engine's loop.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Host {
	readonly Func<string> status;

	public Host(string scene, int width, int height) {
		Engine.NewScene(width, height);
		status = Scenes.Build(scene);
	}

	public string Status() => status();

	/// <summary>
	/// One line: `touch ID PHASE X Y`, `trigger OBJECT OTHER`, `collide OBJECT OTHER` and `wait S`,
	/// separated by ';'. Runs its frames of 1/30 s and gives back the log lines they wrote.
	/// </summary>
	public List<string> Step(string line) {
		int logged = Engine.Log.Count;
		List<Touch> touches = new List<Touch>();
		Action contacts = null;
		float wait = 0;
		foreach (string part in line.Split(';')) {
			string[] words = part.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			switch (words[0]) {
				case "touch":
					touches.Add(new Touch { fingerId = int.Parse(words[1]), phase = Enum.Parse<TouchPhase>(words[2]),
						position = new Vector2(Number(words[3]), Number(words[4])) });
					break;
				case "trigger":
					contacts += () => Find(words[1]).SendMessage("OnTriggerEnter", Find(words[2]).collider);
					break;
				case "collide":
					contacts += () => Find(words[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = Find(words[2]) });
					break;
				case "wait":
					wait = Number(words[1]);
					break;
				default:
					throw new FormatException("unknown input: " + part);
			}
		}
		Engine.Frame(touches.ToArray(), contacts);
		for (int frame = 1; frame < Math.Ceiling(wait / Time.deltaTime - 1e-3); frame++) Engine.Frame(new Touch[0]);
		return Engine.Log.Skip(logged).ToList();
	}

	static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
}
