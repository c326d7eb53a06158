// Stand-in for the Unity engine, which can't be had here: only the members that src/ and the
// example call. It runs frames on simulated time (Start if new, FixedUpdate, Update, coroutines),
// calls private methods by name, keeps positions in world space, draws nothing, prints sounds,
// level loads and quitting, and keeps PlayerPrefs in PlayerPrefs.txt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		internal static List<GameObject> objects = new();
		static Dictionary<IEnumerator, float> routines = new();
		static int frames;
		public static bool quit;

		public static void Reset(){
			objects.Clear();
			routines.Clear();
			frames = 0;
			Time.time = 0;
			quit = false;
			Application.loadedLevelName = null;
		}

		public static void Run(float seconds){
			for (int n = (int)MathF.Round(seconds / Time.deltaTime); n > 0 && !quit; n--){
				Time.time = ++frames * Time.deltaTime;
				var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
				foreach (var s in scripts.Where(s => !s.started)){
					s.started = true;
					if (s.Call("Start") is IEnumerator e){
						s.StartCoroutine(e);
					}
				}
				scripts.ForEach(s => s.Call("FixedUpdate"));
				// Every script gets FixedUpdate and Update each frame even with enabled set to
				// false, unlike Unity, which skips them for disabled behaviours; FixedUpdate also
				// runs once per frame here instead of on its own fixed step.
				scripts.ForEach(s => s.Call("Update"));
				Resume(false);
				Resume(true);
			}
		}

		static void Resume(bool endOfFrame){
			routines.Where(r => r.Key.Current is WaitForEndOfFrame == endOfFrame && r.Value <= Time.time).Select(r => r.Key).ToList().ForEach(Step);
		}

		internal static void Step(IEnumerator routine){
			routines.Remove(routine);
			if (routine.MoveNext()){
				routines[routine] = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
			}
		}

		internal static void Log(string text) => Console.WriteLine($"{Time.time:0.00}s: {text}");
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class WaitForEndOfFrame {
	}

	public class GameObject {

		public string name;
		public Transform transform;
		internal List<Component> components = new();

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

		public T AddComponent<T>() where T : Component, new(){
			var c = new T { gameObject = this };
			components.Add(c);
			c.Call("Awake");
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// A name no component has does nothing here, while Unity's SendMessage reports an error
		/// when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName) => components.ForEach(c => c.Call(methodName));
	}

	public class Component {

		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal object Call(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public class MonoBehaviour : Component {

		public bool enabled = true;
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
	}

	public class Transform : Component {

		public Vector3 position;
		public Quaternion rotation;
		List<Transform> children = new();

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform parent) => parent.children.Add(this);

		public void Translate(Vector3 translation){
			var e = rotation.euler * (MathF.PI / 180);
			var t = System.Numerics.Vector3.Transform(new(translation.x, translation.y, translation.z), System.Numerics.Quaternion.CreateFromYawPitchRoll(e.y, e.x, e.z));
			position += new Vector3(t.X, t.Y, t.Z);
		}

		/// <summary>
		/// Adds the angles to the stored ones, whereas Unity composes the rotation in local space.
		/// </summary>
		public void Rotate(Vector3 eulers) => rotation.euler += eulers;
	}

	public struct Vector2 {

		public float x, y;

		public Vector2(float x, float y) => (this.x, this.y) = (x, y);

		public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);

		public override string ToString() => $"({x:0.00}, {y:0.00})";
	}

	public struct Vector3 {

		public float x, y, z;

		public static Vector3 forward => new(0, 0, 1);

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt(MathF.Pow(a.x - b.x, 2) + MathF.Pow(a.y - b.y, 2) + MathF.Pow(a.z - b.z, 2));

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta){
			float d = Distance(current, target);
			return d <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / d);
		}

		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	/// <summary>Holds Euler angles in degrees; Lerp turns each the shorter way, Rotate adds them.</summary>
	public struct Quaternion {

		internal Vector3 euler;

		public Vector3 eulerAngles => new(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z));

		static float Wrap(float degrees) => (degrees % 360 + 360) % 360;

		public static Quaternion Euler(float x, float y, float z) => new() { euler = new(x, y, z) };

		/// <summary>
		/// t is not clamped here, unlike Unity's Lerp, which clamps it to 0..1.
		/// </summary>
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t){
			float Turn(float from, float to) => from + (((to - from) % 360 + 540) % 360 - 180) * t;
			return Euler(Turn(a.euler.x, b.euler.x), Turn(a.euler.y, b.euler.y), Turn(a.euler.z, b.euler.z));
		}
	}

	public struct Color {

		public float r, g, b, a;

		public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
	}

	public static class Time {
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Random {

		static System.Random random = new();

		/// <summary>
		/// Never returns max, whereas Unity's float Range can.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource : Component {

		public AudioClip clip;

		public void Play() => PlayOneShot(clip);

		public void PlayOneShot(AudioClip clip) => Engine.Log($"{gameObject.name} plays {clip.name}");
	}

	public class Material {
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public Material material = new();
	}

	public static class Screen {
		public static bool fullScreen;
	}

	public enum CursorLockMode { None, Locked }

	public static class Cursor {
		public static bool visible;
		public static CursorLockMode lockState;
	}

	public static class PlayerPrefs {

		const string file = "PlayerPrefs.txt";

		/// <summary>The last line that sets the key holds its value.</summary>
		public static int GetInt(string key) => File.Exists(file) ? File.ReadLines(file).Select(l => l.Split('=')).Where(p => p[0] == key).Select(p => int.Parse(p[1])).LastOrDefault() : 0;

		public static void SetInt(string key, int value) => File.AppendAllText(file, $"{key}={value}\n");

		public static void DeleteAll() => File.Delete(file);
	}

	public static class Application {

		public static string loadedLevelName;

		/// <summary>
		/// Only records the name and logs it; unlike Unity, no scene is loaded and every object
		/// keeps running.
		/// </summary>
		public static void LoadLevel(string name){
			loadedLevelName = name;
			Engine.Log($"loaded level {name}");
		}

		public static void Quit(){
			Engine.quit = true;
			Engine.Log("quit");
		}
	}
}

namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text;
	}

	public class Image : MonoBehaviour {
		public Color color;
	}
}
