/*
 * Runs the game's scripts without the engine. objects holds the current scene, and Load rebuilds
 * it from the level name. Frame plays one frame of input, then Update and then LateUpdate. When a
 * script changes the level name, Frame calls Load again, so scene changes happen between frames.
 */
#:project ../src/Program.csproj
// The start: the Unity engine's part, for both scenes built in code, on one walk through the game.
using System;
using System.Collections.Generic;
using UnityEngine;

#nullable disable

var objects = new List<GameObject>();
string scene;

// Returns a new T on the object of to, or on a new listed object when to is null. Nested calls
// such as Add<A>(Add<B>()) stack components on the one object the innermost call makes.
T Add<T>(Component to = null) where T : Component, new() {
	var o = to?.gameObject;
	if (o == null) {
		objects.Add(o = new GameObject());
	}
	return o.AddComponent<T>();
}

GameObject Find<T>() where T : Component => objects.Find(o => o.GetComponent<T>() != null);

void Load() {
	objects.Clear();
	scene = Application.loadedLevelName;
	if (scene == "TitleScene") {
		Add<StartScript>();
	} else {
		Add<Light>(Add<CandleLight>());
		var cycle = Add<CycleCookiesTimer>(Add<Light>());
		cycle.cookies = new[] { new Texture(), new Texture(), new Texture() };
		Add<TriggerParticlesTimer>(Add<AudioSource>(Add<ParticleSystem>())).interval = 2;
		Add<ParticleSystem>(Add<TriggerParticlesTouch>());
		Add<AudioSource>(Add<TriggerSoundTouch>());
		var look = Add<LookAwayScript>();
		look.body = look.transform;
		look.target = Add<Collider>().gameObject;
		look.target.transform.position = new Vector3(1, 0, 5);
		Add<ExitTrigger>();
		var rotate = Add<Rotate>();
		rotate.speed = 45;
		var orbit = Add<MatchOrbit>();
		orbit.transform.position = new Vector3(0, 0, -3);
		// This focus object is never added to objects, so it gets no messages.
		orbit.focus = new GameObject().transform;
		orbit.dirTarget = rotate.transform;
	}
	// Start is sent only once the whole scene is built, so every script sees the fields set above.
	objects.ForEach(o => o.SendMessage("Start"));
}

void Frame(string step = null, int mouseButton = -1, params KeyCode[] keys) {
	Input.keysDown = new(keys);
	Input.mouseButtonDown = mouseButton;
	Time.deltaTime = 0.05f;
	Time.time += Time.deltaTime;
	objects.ForEach(o => o.SendMessage("Update"));
	objects.ForEach(o => o.SendMessage("LateUpdate"));
	// Reloading after LateUpdate means a new scene's first Update comes next frame, though the
	// line printed below already shows the new scene.
	if (Application.loadedLevelName != scene) {
		Load();
	}
	if (step == null) {
		return;
	}
	Console.Write($"{Time.time:F2}s {step}: {scene}, cursor shown {Screen.showCursor}, quit {Application.quit}");
	foreach (var o in objects) {
		var s = o.GetComponent<MonoBehaviour>();
		Console.Write(s switch {
			CandleLight => $", candle green {s.light.color.g:F2}",
			CycleCookiesTimer c => $", cookie {Array.IndexOf(c.cookies, s.light.cookie)}",
			MatchOrbit => $", orbit at {s.transform.position}",
			LookAwayScript or Rotate => $", {s.GetType().Name} to {s.transform.forward}",
			StartScript or ExitTrigger or null => "",
			_ => $", {s.GetType().Name} playing {o.particleSystem?.isPlaying ?? o.audio.isPlaying}"
		});
	}
	Console.WriteLine();
}

Application.LoadLevel("TitleScene");
Load();
Frame("title");
Frame("space", -1, KeyCode.Space);
// 100 frames of 0.05 s advance 5 s, printing every twentieth frame, once a second.
for (int f = 1; f <= 100; ++f) {
	Frame(f % 20 == 0 ? "play" : null);
}
// A click is simulated by sending OnMouseDown straight to the object, with the mouse button set
// for the frame that follows.
Find<TriggerParticlesTouch>().SendMessage("OnMouseDown");
Frame("click on the particles", 0);
Find<TriggerSoundTouch>().SendMessage("OnMouseDown");
Frame("click on the sound", 0);
Find<ExitTrigger>().SendMessage("OnTriggerEnter", Find<Collider>().GetComponent<Collider>());
Frame("player at the exit");
Frame("escape", -1, KeyCode.Escape);
