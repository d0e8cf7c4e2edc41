// The host's part: starts a scene, then runs one frame a line of standard input and prints the log
// lines of those frames and a status line.
using System;
using System.Linq;
using UnityEngine;

static class Program {
	static int Main(string[] args) {
		if (args.Length == 0) {
			Console.Error.WriteLine("usage: Example SCENE [WxH] [KEY=VALUE ...] < input   (SCENE: " + string.Join(", ", Scenes.Names) + ")");
			return 2;
		}
		string[] size = (args.Skip(1).FirstOrDefault(a => !a.Contains('=')) ?? "960x640").Split('x');
		foreach (string[] pref in args.Skip(1).Where(a => a.Contains('=')).Select(a => a.Split('=')))
			PlayerPrefs.SetInt(pref[0], int.Parse(pref[1]));
		Host host = new Host(args[0], int.Parse(size[0]), int.Parse(size[1]));
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (line.StartsWith("#")) continue;
			try {
				foreach (string log in host.Step(line)) Console.WriteLine(log);
			}
			catch (Exception e) {
				Console.WriteLine("input error: " + e.Message);
			}
			Console.WriteLine("status: " + host.Status());
		}
		return 0;
	}
}
