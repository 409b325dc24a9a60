// A plain stand-in for the Unity 4 engine: what src/ calls, and what a host needs to run it.
using System;
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
	public record struct Vector3(float x, float y, float z) {
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 n => new(x, y, z);
		public static readonly Vector3 up = new(0, 1, 0), forward = new(0, 0, 1);
		public Vector3 normalized => new(N.Vector3.Normalize(n));
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.n - b.n);
		public static Vector3 operator *(float d, Vector3 a) => new(d * a.n);
		public static float Angle(Vector3 a, Vector3 b) => MathF.Acos(Math.Clamp(N.Vector3.Dot(a.normalized.n, b.normalized.n), -1, 1)) / Mathf.Deg2Rad;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new(N.Vector3.Cross(a.n, b.n));
		public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.n, b.n);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion {
		internal N.Quaternion q;
		internal Quaternion(N.Quaternion q) => this.q = q;
		public static Quaternion AngleAxis(float angle, Vector3 axis) => new(N.Quaternion.CreateFromAxisAngle(axis.normalized.n, angle * Mathf.Deg2Rad));
		public static Quaternion operator *(Quaternion a, Quaternion b) => new(a.q * b.q);
		public static Vector3 operator *(Quaternion r, Vector3 v) => new(N.Vector3.Transform(v.n, r.q));
	}

	public record struct Color(float r, float g, float b, float a = 1) {
		public static readonly Color red = new(1, 0, 0), yellow = new(1, 0.92f, 0.016f), blue = new(0, 0, 1), cyan = new(0, 1, 1);
	}

	public static class Mathf {
		internal const float Deg2Rad = MathF.PI / 180;
		public static float Sin(float f) => MathF.Sin(f);
	}

	/// <summary>
	/// DrawRay does nothing in this stub, unlike Unity, which draws the line in the Scene view.
	/// </summary>
	public static class Debug { public static void DrawRay(Vector3 start, Vector3 dir, Color color) { } }

	public static class Time { public static float deltaTime, time; }

	public enum KeyCode { Escape, Space }

	public static class Input {
		public static HashSet<KeyCode> keysDown = new();
		public static int mouseButtonDown = -1;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetMouseButtonDown(int button) => mouseButtonDown == button;
	}

	public static class Application {
		public static string loadedLevelName;
		public static bool quit;
		/// <summary>
		/// LoadLevel only records the name here and creates no objects; Unity loads the scene
		/// itself, while here the host rebuilds it.
		/// </summary>
		public static void LoadLevel(string name) => loadedLevelName = name;
		/// <summary>
		/// Quit only sets a flag here, where Unity closes the running player.
		/// </summary>
		public static void Quit() => quit = true;
	}

	public static class Screen { public static bool showCursor = true; }

	public class GameObject {
		readonly List<Component> components = new();
		public GameObject() => AddComponent<Transform>();
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
		public Transform transform => GetComponent<Transform>();
		public Light light => GetComponent<Light>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public AudioSource audio => GetComponent<AudioSource>();
		/// <summary>
		/// A message that no component answers is skipped silently here; Unity's SendMessage by
		/// default logs an error when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (var c in components.ToArray()) {
				c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, value == null ? null : new[] { value });
			}
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Light light => gameObject.light;
	}

	public class MonoBehaviour : Component {
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new(N.Quaternion.Identity);
		public Vector3 forward => rotation * Vector3.forward;
		public void Rotate(Vector3 eulers) {
			var e = Mathf.Deg2Rad * eulers;
			rotation = rotation * new Quaternion(N.Quaternion.CreateFromYawPitchRoll(e.y, e.x, e.z));
		}
	}

	public class Texture { }

	public class Light : Component {
		public Color color;
		public Texture cookie;
	}

	public class ParticleSystem : Component {
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class Collider : Component { }
}
