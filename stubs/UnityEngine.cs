// Stand-in for the Unity engine (4.x script API): only what src/ calls, plus the small driving
// side (Engine) that the start in host/ uses. No rendering and no sound device: sounds and logs print.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		internal Object Clone () {
			return (Object)MemberwiseClone();
		}

		/// <summary>
		/// Copies a GameObject with its components and children; fields of the copies that pointed
		/// inside the original point at the copy's own parts. The copy joins the level.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only GameObjects can be copied here; any other Object throws an
			// InvalidCastException, whereas Unity's Instantiate also clones a component.
			GameObject source = (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = source.Copy(map);
			foreach (object part in map.Values)
				for (Type type = part.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = field.GetValue(part);
						if (value != null && map.ContainsKey(value))
							field.SetValue(part, map[value]);
					}
			copy.name = source.name + "(Clone)";
			Vector3 shift = source.transform.position - position;
			foreach (GameObject go in copy.Tree()) {
				go.transform.position -= shift;
				Engine.objects.Add(go);
			}
			return copy;
		}

		/// <summary>
		/// Takes the object and its children out of the level at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			// Only GameObjects are accepted here; Unity's Destroy also removes a single component
			// that is passed to it.
			foreach (GameObject go in ((GameObject)obj).Tree())
				go.dead = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> parts = new List<Component>();
		internal List<GameObject> children = new List<GameObject>();
		internal bool dead;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform {
			get { return (Transform)parts[0]; }
		}

		public T AddComponent<T> () where T : Component, new() {
			T part = new T();
			part.gameObject = this;
			parts.Add(part);
			return part;
		}

		public T GetComponent<T> () where T : Component {
			return parts.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Calls the named method, private or public, on each script of this object.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			// A method that no script has is skipped silently here; Unity's SendMessage by default
			// logs an error when nothing receives it.
			foreach (MonoBehaviour script in parts.OfType<MonoBehaviour>())
				script.Call(methodName, value);
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault(go => go.name == name);
		}

		internal GameObject Copy (Dictionary<object, object> map) {
			GameObject copy = (GameObject)Clone();
			map[this] = copy;
			copy.parts = parts.Select(part => (Component)(map[part] = part.Clone())).ToList();
			copy.children = children.Select(child => child.Copy(map)).ToList();
			return copy;
		}

		internal IEnumerable<GameObject> Tree () {
			return new[] { this }.Concat(children.SelectMany(child => child.Tree()));
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		internal void Call (string methodName, object value) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform : Component {
		public Vector3 position;
		Transform up;

		public Transform parent {
			get { return up; }
			// Setting null throws here, where Unity detaches the object, and the old parent keeps
			// the child in its list.
			set { up = value; value.gameObject.children.Add(gameObject); }
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Quaternion {
		public static readonly Quaternion identity;
	}

	public struct Bounds {
		public Vector3 size;
	}

	public enum KeyCode { Escape = 27 }

	/// <summary>
	/// A key or click holds for the one frame in which it happens.
	/// </summary>
	public static class Input {
		internal static string key;
		internal static bool click;

		public static bool GetKeyDown (string name) {
			return key == name;
		}

		public static bool GetKeyUp (KeyCode code) {
			return key == code.ToString().ToLower();
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && click;
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed at 0.02 every frame; in Unity, deltaTime follows the real frame time.
		/// </summary>
		public static readonly float deltaTime = 0.02f;
		public static float time { get; internal set; }
	}

	public static class Application {
		public static void LoadLevel (string name) {
			if (Engine.next == null)
				Engine.next = name;
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Keeps its keys in PlayerPrefs.txt in the working folder, read on each call.
	/// </summary>
	public static class PlayerPrefs {
		/// <summary>
		/// Unity keeps PlayerPrefs in a platform store, not in a text file in the working folder.
		/// </summary>
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, string> Read () {
			Dictionary<string, string> keys = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file)) {
					int equals = line.IndexOf('=');
					keys[line.Substring(0, equals)] = line.Substring(equals + 1);
				}
			return keys;
		}

		public static bool HasKey (string key) {
			return Read().ContainsKey(key);
		}

		public static int GetInt (string key) {
			string value;
			return Read().TryGetValue(key, out value) ? int.Parse(value) : 0;
		}

		public static void SetInt (string key, int value) {
			Dictionary<string, string> keys = Read();
			keys[key] = value.ToString();
			File.WriteAllLines(file, keys.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Random {
		static System.Random numbers = new System.Random();

		public static int Range (int min, int max) {
			return numbers.Next(min, max);
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine("sound: " + clip.name);
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public class Animator : Component {
		Dictionary<string, object> set;

		public Dictionary<string, object> values {
			get { return set ?? (set = new Dictionary<string, object>()); }
		}

		public void SetBool (string name, bool value) {
			values[name] = value;
		}

		public void SetInteger (string name, int value) {
			values[name] = value;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public string sortingLayerName = "Default";
		Material look;

		public Material material {
			get { return look ?? (look = new Material()); }
		}

		public Bounds bounds {
			// Always 1 by 1 here, whatever the object; Unity's bounds follow the sprite or mesh
			// and its scale.
			get { return new Bounds { size = new Vector3(1f, 1f, 0f) }; }
		}
	}

	public class SpriteRenderer : Renderer {
	}

	public class Material : Object {
		public Vector2 mainTextureOffset;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1f;

		public void AddForce (Vector2 force) {
			velocity.x += force.x / mass * Time.deltaTime;
			velocity.y += force.y / mass * Time.deltaTime;
		}
	}

	/// <summary>
	/// A box around the object's position, 1×1 unless set.
	/// </summary>
	public class Collider2D : Component {
		public bool isTrigger;
		public Vector2 size = new Vector2(1f, 1f);

		/// <summary>
		/// Boxes can overlap without being pushed apart, unlike Unity's physics, which separates
		/// solid colliders.
		/// </summary>
		internal bool Touches (Collider2D other) {
			Vector3 apart = transform.position - other.transform.position;
			return Math.Abs(apart.x) * 2f < size.x + other.size.x && Math.Abs(apart.y) * 2f < size.y + other.size.y;
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	/// <summary>
	/// Orthographic, centred on 0,0, half-height 5, 16:9.
	/// </summary>
	public class Camera : Behaviour {
		public static Camera main = new Camera();

		public Vector3 ViewportToWorldPoint (Vector3 position) {
			return new Vector3((position.x - 0.5f) * 160f / 9f, (position.y - 0.5f) * 10f, position.z);
		}
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public class ParticleSystem : Component {
	}

	/// <summary>
	/// The host's side of the engine: levels by name, the loaded level's objects, one frame at a time.
	/// </summary>
	public static class Engine {
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static string level;
		public static bool quit;
		internal static string next;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>
		/// An object kept outside the level until it is instantiated.
		/// </summary>
		public static GameObject Prefab (string name) {
			GameObject prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefab;
		}

		public static void Load (string name) {
			objects.Clear();
			next = null;
			level = name;
			levels[name]();
		}

		/// <summary>
		/// Start on new scripts, the click's messages, Update, the physics step, OnGUI; then the
		/// destroyed objects go and a requested level is loaded.
		/// </summary>
		public static void Frame (string key, GameObject target, bool click) {
			Input.key = key;
			Input.click = click;
			Time.time += Time.deltaTime;
			GameObject[] live = objects.ToArray();
			foreach (GameObject go in live)
				foreach (MonoBehaviour script in go.parts.OfType<MonoBehaviour>())
					if (!script.started && !go.dead) {
						script.started = true;
						script.Call("Start", null);
					}
			if (target != null) {
				target.SendMessage("OnMouseDown");
				target.SendMessage("OnMouseUpAsButton");
			}
			Send(live, "Update");
			Step(live);
			Send(live, "OnGUI");
			objects.RemoveAll(go => go.dead);
			if (next != null)
				Load(next);
		}

		static void Send (GameObject[] live, string methodName) {
			foreach (GameObject go in live)
				if (!go.dead)
					go.SendMessage(methodName);
		}

		static void Step (GameObject[] live) {
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			foreach (GameObject go in live) {
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (go.dead || body == null)
					continue;
				body.velocity.y -= 9.81f * Time.deltaTime;
				go.transform.position += new Vector3(body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime, 0f);
				Collider2D mine = go.GetComponent<Collider2D>();
				if (mine == null)
					continue;
				foreach (GameObject other in live) {
					Collider2D hit = other.GetComponent<Collider2D>();
					if (hit == null || other == go || other.dead || !mine.Touches(hit))
						continue;
					now.Add((mine, hit));
					if (touching.Contains((mine, hit)))
						continue;
					// Only the moving object with the Rigidbody2D gets the message here; Unity
					// sends the enter message to both objects.
					if (mine.isTrigger || hit.isTrigger)
						go.SendMessage("OnTriggerEnter2D", hit);
					else
						go.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
				}
			}
			touching = now;
		}
	}
}
