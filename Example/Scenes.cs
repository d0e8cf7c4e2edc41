// The host's part: each scene built as its scene file would hold it. Art is blank named objects.
using System;
using UnityEngine;

public static class Scenes {
	public static readonly string[] Names = { "demo-menu" };

	/// <summary>Builds the scene and gives back its status line.</summary>
	public static Func<string> Build(string scene) {
		switch (scene) {
			case "demo-menu": return DemoMenu();
			default: throw new ArgumentException("unknown scene " + scene);
		}
	}

	static Func<string> DemoMenu() {
		ControllerMenu menu = new GameObject("Menu").AddComponent<ControllerMenu>();
		menu.skinIPhone3 = new GUISkin { name = "iPhone3" };
		menu.skinIPhone4 = new GUISkin { name = "iPhone4" };
		return () => "skin " + GUI.skin?.name + "; drawn: " + string.Join(" | ", Engine.Texts);
	}
}
