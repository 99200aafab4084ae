// The start: a console host doing the engine's part. It builds the game's two scenes, loads the
// menu, then runs frames on typed commands (click X Y, wait SECONDS, quit) and prints the screen.
using System;
using UnityEngine;

public static class Program {
	// The build's scenes: 0 the main menu, 1 the stage.
	public static readonly Action[] Scenes = { Menu, Stage };

	static void Menu() {
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		// The title's art is a blank placeholder.
		camera.AddComponent<mainmenuscript>().title = new Texture2D { name = "title" };
	}

	static void Stage() {
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<HudOverlay>();
		camera.AddComponent<LevelUpBar>();
		camera.AddComponent<timesincelast>();
		new GameObject("Wall").AddComponent<wallraise>().transform.position = new Vector3(0, -2.9f, 0);
		new GameObject("Nudger").AddComponent<nudge>();
		for (int i = 1; i <= 3; i++)
			new GameObject("Coin" + i) { tag = "Coin" }.AddComponent<Rigidbody>();
		new GameObject("Effect").AddComponent<removeafter>();
	}

	// Frames of 1/50 s.
	public static void Wait(float seconds) {
		for (int n = (int)Math.Round(seconds * 50); n > 0; n--) Application.Frame(0.02f, null);
	}

	static void Main() {
		Application.levels = Scenes;
		Application.Load(0);
		Wait(0.02f);
		Print();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 3 && words[0] == "click") Application.Frame(0.02f, new Vector2(float.Parse(words[1]), float.Parse(words[2])));
			else if (words.Length == 2 && words[0] == "wait") Wait(float.Parse(words[1]));
			else { Console.WriteLine("commands: click X Y, wait SECONDS, quit"); continue; }
			Print();
		}
		Application.Quit();
	}

	static void Print() {
		Console.WriteLine("--");
		foreach (var (style, rect, text) in GUI.drawn) Console.WriteLine($"[{style}] {rect} {text}");
		foreach (GameObject o in Application.objects) {
			Rigidbody body = o.GetComponent<Rigidbody>();
			AudioSource music = o.GetComponent<AudioSource>();
			Console.WriteLine(o.name + " " + o.transform.position + (body == null ? "" : " velocity " + body.velocity) + (music == null ? "" : music.isPlaying ? " music playing" : " music stopped"));
		}
	}
}
