// Stand-in for the Unity engine, not Unity: the members the scripts call, and Player.Run, a player loop
// running them frame by frame. Nothing is drawn; rotations stay Euler degrees; no hierarchy maths.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// This gives false only for a missing reference; Unity's operator also gives false for a
		/// destroyed object.
		/// </summary>
		public static implicit operator bool(Object obj) => (object)obj != null;
		public static GameObject Instantiate(GameObject original)
		{
			var copy = new GameObject(original.name + "(Clone)");
			copy.SetActive(original.activeSelf);
			// Components are copied memberwise, so reference fields in the clone still point to
			// the original's objects, whereas Unity remaps references inside the cloned object.
			copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			copy.components.ForEach(c => c.gameObject = copy);
			copy.transform = copy.GetComponent<Transform>();
			return copy;
		}
		public static void Destroy(Object obj)
		{
			// Removal is immediate here; Unity destroys the object at the end of the current
			// frame.
			if (obj is GameObject gameObject)
				GameObject.scene.Remove(gameObject);
			else if (obj is Component component)
				component.gameObject.components.Remove(component);
		}
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object FindObjectOfType(Type type) => GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
	}
	public class GameObject : Object
	{
		internal static List<GameObject> scene = new();
		internal List<Component> components = new();
		public string tag;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; internal set; }
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => scene.Find(g => g.tag == tag && g.activeSelf);
	}
	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localPosition { get => position; set => position = value; }
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 eulerAngles => rotation.eulerAngles;
	}
	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Returns nothing here; Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Player.Step(this, routine);
		public void StopAllCoroutines() => Player.routines.RemoveAll(r => r.owner == this);
	}
	public class Camera : Component { }
	public class Rigidbody : Component { public bool freezeRotation; }
	public class Light : Component
	{
		public float intensity, range;
		public Flare flare;
	}
	public class Flare : Object { }
	public class Sprite : Object { }
	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new();
		readonly Dictionary<string, Vector2> offsets = new();
		/// <summary>
		/// Does nothing here; in Unity it enables the shader keyword on the material.
		/// </summary>
		public void EnableKeyword(string keyword) { }
		public void SetColor(string name, Color value) => colors[name] = value;
		public Color GetColor(string name) => colors.GetValueOrDefault(name);
		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
		public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
	}
	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
	public class HideInInspector : Attribute { }
	/// The player loop: 60 frames a second, Start once, then Update, coroutines and LateUpdate.
	public static class Player
	{
		public static bool quit;
		internal static HashSet<MonoBehaviour> started = new();
		internal static List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new();
		public static void Run(float seconds)
		{
			for (int frame = Math.Max(1, (int)Math.Round(seconds * 60f)); frame > 0 && !quit; frame--)
			{
				Time.deltaTime = Time.timeScale / 60f;
				Time.time += Time.deltaTime;
				var due = routines.ToList();
				Send("Start", started.Add);
				Send("Update", started.Contains);
				foreach (var r in due)
					if (routines.Contains(r) && Live(r.owner) && Time.time >= r.wake - 0.0001f)
						Step(r.owner, r.routine);
				Send("LateUpdate", started.Contains);
				Input.down.Clear();
				Input.up.Clear();
				Input.touches = new Touch[0];
			}
		}
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			routines.RemoveAll(r => r.routine == routine);
			if (routine.MoveNext())
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
		}
		internal static void Send(string message, Func<MonoBehaviour, bool> filter)
		{
			foreach (var b in GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
				if (Live(b) && filter(b))
					b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
		static bool Live(MonoBehaviour b) => b.gameObject.activeSelf && GameObject.scene.Contains(b.gameObject) && b.gameObject.components.Contains(b);
	}
	public static class Application
	{
		public static void Quit()
		{
			Player.Send("OnApplicationQuit", b => true);
			Player.quit = true;
		}
	}
	public static class Time
	{
		public static float deltaTime, time, timeScale = 1f;
	}
	public enum KeyCode { W, S, A, D, Q, Escape }
	public enum TouchPhase { Began, Moved }
	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}
	public static class Input
	{
		public static HashSet<KeyCode> down = new();
		public static HashSet<KeyCode> up = new();
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static Touch GetTouch(int index) => touches[index];
	}
	public static class RenderSettings
	{
		public static Color fogColor;
		public static float ambientIntensity;
		public static Material skybox;
	}
	public static class AudioListener
	{
		public static bool pause;
	}
	/// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, float> prefs = new();
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static float GetFloat(string key) => prefs.GetValueOrDefault(key);
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void DeleteKey(string key) => prefs.Remove(key);
		public static void Save() { }
	}
	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float PingPong(float t, float length) => length - Math.Abs(t % (length * 2f) - length);
		public static float SmoothStep(float from, float to, float t)
		{
			t = Clamp(t, 0f, 1f);
			return from + (to - from) * t * t * (3f - 2f * t);
		}
	}
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) => (this.x, this.y) = (x, y);
	}
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}
	public struct Quaternion
	{
		public float x, y, z;
		public static Quaternion identity => default;
		public Vector3 eulerAngles => new(x, y, z);
		public static Quaternion Euler(float x, float y, float z) => new() { x = x, y = y, z = z };
	}
	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) => (this.r, this.g, this.b, a) = (r, g, b, 1f);
		public static Color white => new(1f, 1f, 1f);
		public static Color black => new(0f, 0f, 0f);
		public static Color red => new(1f, 0f, 0f);
		public static Color green => new(0f, 1f, 0f);
		public static Color blue => new(0f, 0f, 1f);
		public override string ToString() => $"({r:0.##}, {g:0.##}, {b:0.##})";
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}
	public static class SceneManager
	{
		static Scene active;
		public static event Action<Scene> sceneLoaded;
		public static Scene GetActiveScene() => active;
		public static void LoadScene(int sceneBuildIndex)
		{
			// The load happens at once and raises sceneLoaded before returning; Unity completes
			// LoadScene in the next frame.
			GameObject.scene.Clear();
			Player.started.Clear();
			Player.routines.Clear();
			active = new Scene { buildIndex = sceneBuildIndex };
			sceneLoaded?.Invoke(active);
		}
	}
}
