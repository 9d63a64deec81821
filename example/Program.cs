// The game's part: builds the scene and plays one second per argument.
using System;
using UnityEngine;

public static class Program {

	public static PlayerController BuildScene () {
		// The scene list is static and GameObject.Find returns the first object with a matching
		// name, so without this a second build would leave older objects in place for Find to keep
		// returning.
		Engine.scene.Clear();
		PlayerController player = new GameObject("Player").AddComponent<PlayerController>();
		new GameObject("UI").AddComponent<StartOptions>();
		new GameObject("Cube").AddComponent<Rotator>();
		SoundEngine soundEngine = new GameObject("Music").AddComponent<SoundEngine>();
		soundEngine.parent = soundEngine.transform;
		soundEngine.Layer = new GameObject("Layer");
		return player;
	}

	public static void Play (int seconds) {
		// Each frame lasts 0.02 s, so 50 frames add one second to dspTime; for example, Play(2)
		// runs 100 frames.
		for (int frame = 0; frame < seconds * 50; frame ++)
			Engine.Frame(0.02f);
	}

	static void Main (string[] args) {
		PlayerController player = BuildScene();
		foreach (string arg in args) {
			// "menu" puts the UI in its main menu and "start" takes it out; any other argument
			// must parse as a float stress, or float.Parse throws.
			if(arg == "dead")
				player.dead = true;
			else if(arg == "menu" || arg == "start")
				GameObject.Find("UI").GetComponent<StartOptions>().inMainMenu = arg == "menu";
			else
				player.stress = float.Parse(arg);
			Play(1);
			Console.Write($"{AudioSettings.dspTime:0}s {arg}: rotation {GameObject.Find("Cube").transform.eulerAngles}");
			foreach (GameObject layer in Engine.scene)
				if(layer.GetComponent<AudioSource>() is AudioSource source)
					Console.Write($" | {layer.name} {source.volume} {source.clip?.name} {source.scheduled:0.00}");
			Console.WriteLine();
		}
	}
}
