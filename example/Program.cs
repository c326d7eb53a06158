/*
 * Builds a small menu scene on the simulated engine and drives it from the command line: Build
 * wires the menu with its sounds, UI parts and moving objects, and Main presses each argument as a
 * button one simulated second apart, runs forty more seconds, then prints what changed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Plays the engine's part: builds what the scenes would hold, runs frames, clicks.</summary>
public static class Scene {

	public static mainMenuManager Build(){
		// Clears every object, coroutine, the clock, the quit flag and the last loaded level, so
		// calling Build again gives a fresh scene rather than a second copy.
		Engine.Reset();
		var o = new GameObject("menu");
		Sound(o, "click");
		var menu = o.AddComponent<mainMenuManager>();
		// The spray sound lives on its own object so its log lines read "spray plays", apart from
		// the menu's own "menu plays" clicks.
		menu.spraySource = Sound(new GameObject("spray"), "spray");
		menu.fullscreenText = o.AddComponent<Text>();
		menu.fadeout = o.AddComponent<Image>();
		menu.icon_can = o.AddComponent<Image>();
		menu.icon_can.enabled = false;

		var nodes = new GameObject("pathnodes_cans").transform;
		foreach (var (x, z, turn) in new[] { (0, 0, 0), (3, 0, 90), (3, 4, 180) }){
			var node = new GameObject("node").transform;
			node.position = new Vector3(x, 0, z);
			node.rotation = Quaternion.Euler(0, turn, 0);
			node.SetParent(nodes);
		}
		new GameObject("can").AddComponent<can>();

		o = new GameObject("cans");
		o.AddComponent<AudioSource>();
		var noise = o.AddComponent<canNoise>();
		noise.canSounds = new[] { new AudioClip { name = "clink1" }, new AudioClip { name = "clink2" } };
		noise.timeToWait = 3;

		new GameObject("spinner").AddComponent<const_rotate>().amount = new Vector3(0, 90, 0);
		new GameObject("poster").AddComponent<poster>().transform.position = new Vector3(5, 1, 0);
		o = new GameObject("floor");
		o.AddComponent<Renderer>();
		o.AddComponent<texture_offset>().direction = new Vector2(0.5f, 0);
		return menu;
	}

	static AudioSource Sound(GameObject o, string clip){
		var source = o.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		return source;
	}

	public static void Main(string[] args){
		var menu = Build();
		foreach (var button in args){
			Engine.Run(1);
			// Once a button has quit, later buttons are not sent and every further Run returns at
			// once.
			if (!Engine.quit){
				menu.gameObject.SendMessage(button);
			}
		}
		Engine.Run(40);
		Console.WriteLine($"fullscreen {Screen.fullScreen}, label {menu.fullscreenText.text}, fade {menu.fadeout.color.a}, can icon {menu.icon_can.enabled}");
		foreach (var name in new[] { "can", "spinner", "poster" }){
			var t = GameObject.Find(name).transform;
			Console.WriteLine($"{name} at {t.position}, turned {t.rotation.eulerAngles}");
		}
		Console.WriteLine($"texture offset {GameObject.Find("floor").GetComponent<Renderer>().material.mainTextureOffset}");
	}
}
