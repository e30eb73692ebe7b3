// Plays the engine's part: builds the game's scenes in code, then runs frames and feeds keys and taps
// read from standard input (wait SECONDS, key NAME, click OBJECT, load SCENE, show).
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Each lambda builds one scene's objects when UnityPlayer loads that scene name. Main and the
	/// tests' constructor both call this before any Load, because Load looks the name up in the
	/// registered scenes.
	/// </summary>
	public static void RegisterScenes() {
		UnityPlayer.Register("Start", () => {
			new GameObject("LoadXML").AddComponent<LoadXML>();
			new GameObject("Analytics").AddComponent<Analytics>();
			new GameObject("gameConfigs").AddComponent<gameConfigs>();
		});
		UnityPlayer.Register("NewMenu", () => {
			new GameObject("MenuPage").AddComponent<MenuPage>();
			GameObject moregames = new GameObject("moregames");
			moregames.AddComponent<GUITexture>();
			moregames.AddComponent<moregamesBtn>();
			new GameObject("countTxt").AddComponent<GUIText>();
		});
		UnityPlayer.Register("Loading", () => {
			// Awake of components added inside these lambdas waits until the lambda returns, so
			// the fields assigned below are already set when it runs.
			BribeviaLoading loading = new GameObject("loading").AddComponent<BribeviaLoading>();
			loading.timuzlogo = new GameObject("timuzlogo");
			loading.timuzlogo.AddComponent<Renderer>();
			loading.plystore = new GameObject("plystore");
			loading.plystore.AddComponent<Renderer>();
			loading.loadingTxt = new GameObject("loadingTxt").AddComponent<TextMesh>();
			new GameObject("loader").AddComponent<loaderNew>();
			new GameObject("loadingBg").AddComponent<GUITexture>();
		});
	}

	static void Show() {
		foreach (GameObject g in UnityPlayer.Live) {
			string line = "[" + g.name + "]";
			if (g.GetComponent<GUIText>()) line += " text \"" + g.GetComponent<GUIText>().text + "\"";
			if (g.GetComponent<TextMesh>()) line += " text \"" + g.GetComponent<TextMesh>().text + "\"";
			// texture?.name prints nothing for a GUITexture that has no texture.
			if (g.guiTexture) line += " texture " + g.guiTexture.texture?.name + " inset " + g.guiTexture.pixelInset;
			if (g.renderer) line += " alpha " + g.renderer.material.color.a.ToString("0.00", CultureInfo.InvariantCulture);
			// Rotation is printed only when nonzero, as for the loading object after some frames
			// have run.
			if (g.transform.eulerAngles.z != 0) line += " rotation " + g.transform.eulerAngles.z;
			Console.WriteLine(line);
		}
	}

	static void Main() {
		RegisterScenes();
		// Builds the Start scene and runs its Awake methods without playing a frame, so Start and
		// Update wait for the first wait command.
		UnityPlayer.Load("Start");
		string line;
		while ((line = Console.ReadLine()) != null) {
			// The limit of 2 keeps spaces inside the argument: "click a b" gives ["click", "a b"].
			string[] words = line.Split(' ', 2);
			switch (words[0]) {
				// "wait 1" plays Math.Round(1 / (1/32)) = 32 frames. The invariant culture reads
				// "0.5" with a dot on any machine.
				case "wait": UnityPlayer.Play(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
				// The name must match a KeyCode member exactly, such as Escape.
				case "key": UnityPlayer.Press(Enum.Parse<KeyCode>(words[1])); break;
				case "click": UnityPlayer.Tap(words[1]); break;
				case "load": UnityPlayer.Load(words[1]); break;
				case "show": Show(); break;
				default: Console.WriteLine("commands: wait SECONDS, key NAME, click OBJECT, load SCENE, show"); break;
			}
		}
		// When input ends, every live object gets OnDisable.
		UnityPlayer.Quit();
	}
}
