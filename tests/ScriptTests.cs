/*
 * Tests the scripts one at a time on hand-built objects, using helpers that write the engine's
 * static time and input and then send a message straight to the object. Frame advances Time by a
 * chosen step before Update. Press clears the loaded level name first, so its result is the level
 * a script asked for in that Update, or null when it asked for none.
 */
using System;
using UnityEngine;
using Xunit;

// One class, as the tests share the engine's statics.
public class ScriptTests {

	static T Make<T>() where T : Component, new() => new GameObject().AddComponent<T>();

	static void Send(Component c, string message) => c.gameObject.SendMessage(message);

	static void Frame(Component c, float deltaTime) {
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		Send(c, "Update");
	}

	static string Press(Component c, int mouseButton, params KeyCode[] keys) {
		Application.loadedLevelName = null;
		Input.keysDown = new(keys);
		Input.mouseButtonDown = mouseButton;
		Send(c, "Update");
		return Application.loadedLevelName;
	}

	[Fact]
	public void TitleHidesCursorStartsOnSpaceOrClickAndQuitsOnEscape() {
		var title = Make<StartScript>();
		Send(title, "Start");
		Assert.False(Screen.showCursor);
		Assert.Equal("MainScene", Press(title, -1, KeyCode.Space));
		Assert.Equal("MainScene", Press(title, 0));
		Assert.Null(Press(title, -1, KeyCode.Escape));
		Assert.True(Application.quit);
	}

	[Fact]
	public void ExitLoadsTitleOnTriggerOrEscape() {
		var exit = Make<ExitTrigger>();
		Assert.Null(Press(exit, -1));
		exit.gameObject.SendMessage("OnTriggerEnter", Make<Collider>());
		Assert.Equal("TitleScene", Application.loadedLevelName);
		Assert.Equal("TitleScene", Press(exit, -1, KeyCode.Escape));
	}

	[Fact]
	public void CandleFlickersWithTimeEveryFiftiethOfASecond() {
		var light = Make<CandleLight>().gameObject.AddComponent<Light>();
		// Starting 0.01 s short puts the first frame exactly at π/20 s; the later steps check
		// green after 0.04 s and 0.06 s more.
		Time.time = MathF.PI / 20 - 0.01f;
		Frame(light, 0.01f);
		Assert.Equal((1f, 1f, 0.35f), (light.color.r, MathF.Round(light.color.g, 3), light.color.b));
		Frame(light, 0.04f);
		Assert.Equal(1f, MathF.Round(light.color.g, 3));
		Frame(light, 0.02f);
		Assert.Equal(0.974f, MathF.Round(light.color.g, 3));
	}

	[Fact]
	public void CookiesCycleEveryIntervalBackToTheFirst() {
		var cycle = Make<CycleCookiesTimer>();
		cycle.gameObject.AddComponent<Light>();
		cycle.cookies = new[] { new Texture(), new Texture() };
		Send(cycle, "Start");
		// With 2.5 s frames and two cookies, the frames at 2.5, 5, 7.5 and 10 s show cookie 0, 1,
		// 1, 0, wrapping back to the first.
		foreach (var shown in new[] { 0, 1, 1, 0 }) {
			Frame(cycle, 2.5f);
			Assert.Same(cycle.cookies[shown], cycle.light.cookie);
		}
	}

	[Theory]
	[InlineData(5, 0, -12)]
	[InlineData(-5, 0, 12)]
	[InlineData(-80, -85, -61)]
	[InlineData(80, 85, 61)]
	public void LookAwayTurnsUntilDivertAngleAndBackAtTheLimit(float targetYaw, float startYaw, float endYaw) {
		var look = Make<LookAwayScript>();
		look.body = look.transform;
		look.target = new GameObject();
		// The target sits 10 units out, turned targetYaw degrees from forward; for example, 5
		// gives about (0.87, 0, 9.96).
		look.target.transform.position = 10 * (Quaternion.AngleAxis(targetYaw, Vector3.up) * Vector3.forward);
		Send(look, "Start");
		look.transform.rotation = Quaternion.AngleAxis(startYaw, Vector3.up);
		for (int f = 0; f < 10; ++f) {
			Frame(look, 0.1f);
		}
		// Forward at yaw θ has x = sin θ, so this checks the final yaw; for example, -12° gives
		// -0.208.
		Assert.Equal(Math.Sin(endYaw * Math.PI / 180), look.transform.forward.x, 3);
	}

	[Fact]
	public void OrbitKeepsStartDistanceBehindFocusAlongDirection() {
		var orbit = Make<MatchOrbit>();
		orbit.transform.position = new Vector3(3, 0, 6);
		orbit.focus = new GameObject().transform;
		orbit.focus.position = new Vector3(0, 0, 10);
		orbit.dirTarget = new GameObject().transform;
		orbit.dirTarget.rotation = Quaternion.AngleAxis(90, Vector3.up);
		Send(orbit, "Start");
		Send(orbit, "LateUpdate");
		// The start offset from the focus is (3, 0, -4), a distance of 5. Forward turned 90° is
		// (1, 0, 0), so the orbit should sit at (0, 0, 10) − 5·(1, 0, 0) = (-5, 0, 10).
		Assert.Equal(0, Vector3.Distance(new(-5, 0, 10), orbit.transform.position), 4);
	}

	[Fact]
	public void RotateTurnsSpeedDegreesASecondAboutTheVertical() {
		var rotate = Make<Rotate>();
		rotate.speed = 90;
		Frame(rotate, 0.5f);
		// 90° a second for 0.5 s gives 45°, whose forward x is sin 45° = √0.5 ≈ 0.707.
		Assert.Equal(Math.Sqrt(0.5), rotate.transform.forward.x, 3);
	}

	[Fact]
	public void ParticleTimerPlaysAtDelayThenEveryInterval() {
		var timer = Make<TriggerParticlesTimer>();
		var particles = timer.gameObject.AddComponent<ParticleSystem>();
		var sound = timer.gameObject.AddComponent<AudioSource>();
		timer.delay = 1;
		timer.interval = 2;
		Send(timer, "Start");
		// Elapsed times are 0.5, 1, 2.5 and 3 s, so both play only at the 1 s delay and one 2 s
		// interval later.
		foreach (var (dt, plays) in new[] { (0.5f, false), (0.5f, true), (1.5f, false), (0.5f, true) }) {
			Frame(timer, dt);
			Assert.Equal((plays, plays), (particles.isPlaying, sound.isPlaying));
			// Resetting the flags makes each check see only that frame's Play.
			particles.isPlaying = sound.isPlaying = false;
		}
	}

	[Fact]
	public void ClickPlaysParticles() {
		var particles = Make<TriggerParticlesTouch>().gameObject.AddComponent<ParticleSystem>();
		Send(particles, "OnMouseDown");
		Assert.True(particles.isPlaying);
	}

	[Fact]
	public void ClickPlaysASoundAndLeavesAnObjectWithoutOneAlone() {
		// An object without an AudioSource must take the message without throwing.
		Send(Make<TriggerSoundTouch>(), "OnMouseDown");
		var sound = Make<TriggerSoundTouch>().gameObject.AddComponent<AudioSource>();
		Send(sound, "OnMouseDown");
		Assert.True(sound.isPlaying);
	}
}
