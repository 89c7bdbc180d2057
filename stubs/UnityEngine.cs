// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems), written from the calls
// that src/ makes: only those members, plus the Engine class through which example/ plays the engine's part
// (scenes, the frame loop, coroutines, plain 2D physics, input). Nothing is drawn; sound and vibration print a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude => (float)Math.Sqrt(x * x + y * y);
		public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => $"({x:0.00}, {y:0.00})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color blue => new Color(0, 0, 1);
		public static Color magenta => new Color(1, 0, 1);
		public static Color grey => new Color(0.5f, 0.5f, 0.5f);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Handheld
	{
		public static void Vibrate() => Console.WriteLine("vibrate");
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		// A component goes, not its object; null is ignored.
		public static void Destroy(Object obj, float t = 0)
		{
			if (obj != null && !obj.destroyed) Engine.doomed.Add((obj, Time.time + t));
		}

		// A copy of the original's object with its components, placed there; returns the copy's matching component.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
		{
			// Components are copied field by field, keeping the original's references and its
			// awoken and started flags, so a copy of a behaviour that has already run gets no
			// Awake or Start here; Unity awakens the copy.
			var from = original.gameObject;
			var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in from.components) copy.Add(c.Clone());
			return (T)copy.components[from.components.IndexOf(original)];
		}

		public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

		public void SetActive(bool value)
		{
			active = value;
			// Only Awake is sent, and only on activation; Unity also sends OnEnable and OnDisable.
			if (value) Engine.Wake(this);
		}

		/// <summary>
		/// The transform is not among components, so GetComponent&lt;Transform&gt;() gives null
		/// here, unlike Unity.
		/// </summary>
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			// During a scene build, Awake waits until the whole scene exists; Unity awakens an
			// added component at once.
			var c = new T();
			Add(c);
			return c;
		}

		internal void Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) Engine.behaviours.Add(b);
			if (active) Engine.Wake(this);
		}

		// Sends a message to every behaviour of this object.
		internal void Send(string message, params object[] args)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Send(message, args);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.active && o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
		public Renderer renderer => gameObject.GetComponent<Renderer>();
		internal Component Clone() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// Moves in world space, ignoring rotation; Unity's default moves relative to the object's
		/// own rotation.
		/// </summary>
		public void Translate(Vector3 translation) => position += translation;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Routine { owner = this, body = routine };
			Engine.routines.Add(r);
			r.Step();
		}

		public void StopCoroutine(IEnumerator routine) => Engine.routines.RemoveAll(r => r.body == routine);

		// Calls the method of that name, private or public, if this behaviour has one.
		internal void Send(string message, params object[] args)
		{
			var key = (GetType(), message);
			if (!messages.TryGetValue(key, out var method))
				messages[key] = method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { method?.Invoke(this, method.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Console.WriteLine("Exception: " + e.InnerException); }
		}
	}

	class Routine
	{
		public MonoBehaviour owner;
		public IEnumerator body;
		WaitForSeconds wait;
		float at;
		int frame;

		public bool Due => frame < Engine.frameCount && (wait == null || Time.time >= at - 0.001f);

		public void Step()
		{
			frame = Engine.frameCount;
			if (!body.MoveNext()) { Engine.routines.Remove(this); return; }
			wait = body.Current as WaitForSeconds;
			if (wait != null) at = Time.time + wait.seconds;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Every frame lasts a fixed 0.02 s before scaling; Unity measures the real frame time.
		/// </summary>
		public static float deltaTime => 0.02f * timeScale;
		public static float time { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) => Engine.next = index;
		public static void LoadLevel(string name) => Engine.next = Engine.scenes.FindIndex(s => s.name == name);
		public static void Quit() => Engine.quit = true;
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		/// <summary>
		/// Only integers, held in memory and emptied by Engine.Boot; Unity keeps prefs on disk
		/// between runs.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
	}

	public enum KeyCode { None, Escape, Space, Return }
	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static KeyCode keyDown;
		public static Vector3 mousePosition;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		/// <summary>
		/// Holds one key a frame, so a second key command before the next frame replaces the first;
		/// Unity reports every key pressed that frame.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) => key == keyDown;
	}

	public static class Screen
	{
		public static int width => 720;
		public static int height => 1200;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
		public Vector3 GetPoint(float distance) => origin + direction * distance;
	}

	// Orthographic: orthographicSize is half the screen's height in world units.
	public class Camera : Behaviour
	{
		/// <summary>
		/// Always orthographic with size 6; a new Unity camera is perspective with size 5.
		/// </summary>
		public float orthographicSize = 6;
		/// <summary>
		/// The first active object with a Camera, whatever its tag; Unity's Camera.main needs the
		/// MainCamera tag.
		/// </summary>
		public static Camera main => Engine.Objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}

		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(p), new Vector3(0, 0, 1));
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component
	{
		/// <summary>
		/// No gravity: bodies keep their velocity, while Unity's dynamic bodies fall with a gravity
		/// scale of 1.
		/// </summary>
		public Vector2 velocity;
		public float mass = 1;
		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
			velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : 0.02f);
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal abstract bool Contains(Vector2 p);
		// The nearest point of the outline, and the outward normal there.
		internal abstract Vector2 Surface(Vector2 p, out Vector2 normal);
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override bool Contains(Vector2 p) => (p - (Vector2)transform.position).magnitude < radius;
		internal override Vector2 Surface(Vector2 p, out Vector2 normal)
		{
			Vector2 c = transform.position, d = p - c;
			normal = d.magnitude > 0 ? d / d.magnitude : new Vector2(1, 0);
			return c + normal * radius;
		}
	}

	// Axis-aligned, centred on the transform.
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override bool Contains(Vector2 p) =>
			Math.Abs(p.x - transform.position.x) < size.x / 2 && Math.Abs(p.y - transform.position.y) < size.y / 2;

		// From inside, or on the outline, the nearest face.
		internal override Vector2 Surface(Vector2 p, out Vector2 normal)
		{
			Vector2 c = transform.position, half = size / 2, d = p - c;
			if (Math.Abs(d.x) > half.x || Math.Abs(d.y) > half.y)
			{
				var point = new Vector2(Mathf.Clamp(p.x, c.x - half.x, c.x + half.x), Mathf.Clamp(p.y, c.y - half.y, c.y + half.y));
				normal = (p - point) / (p - point).magnitude;
				return point;
			}
			if (half.x - Math.Abs(d.x) < half.y - Math.Abs(d.y))
			{
				normal = new Vector2(d.x < 0 ? -1 : 1, 0);
				return new Vector2(c.x + normal.x * half.x, p.y);
			}
			normal = new Vector2(0, d.y < 0 ? -1 : 1);
			return new Vector2(p.x, c.y + normal.y * half.y);
		}
	}

	public struct ContactPoint2D
	{
		public Vector2 point, normal;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public ContactPoint2D[] contacts;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>
		/// playOnAwake is never acted on here; in Unity it starts the clip when the source awakens.
		/// </summary>
		public bool loop, playOnAwake = true;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; Say(clip); }
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip, float volumeScale) => Say(clip);

		void Say(AudioClip played) =>
			Console.WriteLine($"audio: {played?.name} (source {gameObject.components.OfType<AudioSource>().ToList().IndexOf(this)})");
	}

	public class Material : Object
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class ParticleSystem : Component
	{
	}

	public class Animation : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public void SetInteger(string name, int value) => values[name] = value;
		/// <summary>
		/// Any name is stored; Unity's Animator only keeps parameters its controller defines and
		/// warns on others.
		/// </summary>
		public int GetInteger(string name) => values.TryGetValue(name, out var v) ? v : 0;
	}

	// The engine's loop, driven by example/: register scenes, Boot, feed input, then Frame.
	public static class Engine
	{
		public static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		public static bool quit;
		internal static int frameCount;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<(Object obj, float at)> doomed = new List<(Object obj, float at)>();
		internal static int? next;
		static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
		static bool building;
		static GameObject pressed;

		public static List<GameObject> Objects => objects.Where(o => o.active).ToList();

		// Starts afresh, as a new install: no objects, no saved prefs; scene 0 loaded and its first frame run.
		public static void Boot()
		{
			objects.Clear(); behaviours.Clear(); routines.Clear(); doomed.Clear(); contacts.Clear();
			Input.touches.Clear(); PlayerPrefs.values.Clear();
			Time.time = 0; Time.timeScale = 1; quit = false; pressed = null; next = null;
			Load(0);
			Frame();
		}

		public static void Frame()
		{
			frameCount++;
			foreach (var b in Live()) if (b.enabled && !b.started) { b.started = true; b.Send("Start"); }
			if (Time.timeScale > 0) { Call("FixedUpdate"); Physics(); }
			Call("Update");
			foreach (var r in routines.ToList()) if (routines.Contains(r) && r.Due) r.Step();
			var due = doomed.Where(d => d.at <= Time.time + 0.001f).ToList();
			doomed.RemoveAll(due.Contains);
			foreach (var d in due) if (!d.obj.destroyed) Remove(d.obj);
			Input.touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < Input.touches.Count; i++) Input.touches[i] = new Touch { fingerId = Input.touches[i].fingerId, position = Input.touches[i].position, phase = TouchPhase.Stationary };
			Input.keyDown = KeyCode.None;
			Time.time += Time.deltaTime;
			if (next is int n && n >= 0 && n < scenes.Count)
			{
				foreach (var o in objects.ToList()) if (!o.kept) Remove(o);
				contacts.Clear();
				Load(n);
			}
			next = null;
		}

		// Finger down, or moved, at a screen pixel.
		public static void TouchAt(int finger, Vector2 position)
		{
			int i = Input.touches.FindIndex(t => t.fingerId == finger);
			if (i < 0) Input.touches.Add(new Touch { fingerId = finger, position = position, phase = TouchPhase.Began });
			else Input.touches[i] = new Touch { fingerId = finger, position = position, deltaPosition = position - Input.touches[i].position, phase = TouchPhase.Moved };
		}

		public static void Lift(int finger)
		{
			int i = Input.touches.FindIndex(t => t.fingerId == finger);
			if (i >= 0) Input.touches[i] = new Touch { fingerId = finger, position = Input.touches[i].position, phase = TouchPhase.Ended };
		}

		public static void KeyDown(KeyCode key) => Input.keyDown = key;

		// A left press over an object's collider sends it OnMouseDown; the release sends it OnMouseUp.
		public static void Press()
		{
			var camera = Camera.main;
			if (camera == null) return;
			Vector2 p = camera.ScreenToWorldPoint(Input.mousePosition);
			pressed = Objects.FirstOrDefault(o => o.components.OfType<Collider2D>().Any(c => c.Contains(p)));
			pressed?.Send("OnMouseDown");
		}

		public static void Release()
		{
			pressed?.Send("OnMouseUp");
			pressed = null;
		}

		internal static void Wake(GameObject o)
		{
			if (building) return;
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) if (!b.awoken) { b.awoken = true; b.Send("Awake"); }
		}

		static void Load(int n)
		{
			Application.loadedLevel = n;
			building = true;
			scenes[n].build();
			building = false;
			foreach (var o in objects.ToList()) if (o.active) Wake(o);
		}

		static List<MonoBehaviour> Live() => behaviours.Where(b => b.gameObject.active).ToList();

		static void Call(string message)
		{
			foreach (var b in Live()) if (b.started && b.enabled && !b.destroyed && b.gameObject.active) b.Send(message);
		}

		static void Remove(Object obj)
		{
			var o = obj as GameObject;
			foreach (var c in o != null ? o.components.ToList() : new List<Component> { (Component)obj })
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				behaviours.Remove(c as MonoBehaviour);
				routines.RemoveAll(r => r.owner == c);
			}
			objects.Remove(o);
			obj.destroyed = true;
		}

		// Bodies move by their velocity; a circle that first overlaps another collider makes a contact.
		static void Physics()
		{
			var live = Objects;
			foreach (var o in live) if (o.rigidbody2D != null) o.transform.position += (Vector3)(o.rigidbody2D.velocity * Time.deltaTime);
			var colliders = live.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					var circle = colliders[i] as CircleCollider2D ?? colliders[j] as CircleCollider2D;
					var other = circle == colliders[i] ? colliders[j] : colliders[i];
					if (circle == null || circle.gameObject == other.gameObject || !circle.gameObject.active || !other.gameObject.active
						|| circle.rigidbody2D == null && other.rigidbody2D == null) continue;
					Vector2 centre = circle.transform.position, point = other.Surface(centre, out var normal);
					if (!other.Contains(centre) && (centre - point).magnitude >= circle.radius) { contacts.Remove((circle, other)); continue; }
					Meet(circle, other, point, normal);
				}
		}

		// The normal points from b towards a. Bodies bounce at every step of an overlap; the messages go once a contact.
		static void Meet(Collider2D a, Collider2D b, Vector2 point, Vector2 normal)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			if (!trigger)
			{
				Bounce(a.rigidbody2D, normal);
				Bounce(b.rigidbody2D, normal * -1);
			}
			if (!contacts.Add((a, b))) return;
			if (trigger)
			{
				a.gameObject.Send("OnTriggerEnter2D", b);
				b.gameObject.Send("OnTriggerEnter2D", a);
				return;
			}
			a.gameObject.Send("OnCollisionEnter2D", Contact(b.gameObject, point, normal));
			b.gameObject.Send("OnCollisionEnter2D", Contact(a.gameObject, point, normal * -1));
		}

		static Collision2D Contact(GameObject other, Vector2 point, Vector2 normal) =>
			new Collision2D { gameObject = other, contacts = new[] { new ContactPoint2D { point = point, normal = normal } } };

		// A body moving into the other has its velocity reflected along the normal.
		static void Bounce(Rigidbody2D body, Vector2 normal)
		{
			// Velocity into the surface is reflected whole, whatever the masses, so a body at rest
			// is never pushed; Unity shares the impulse by mass and by default does not bounce.
			float into = body == null ? 0 : Vector2.Dot(body.velocity, normal);
			if (into < 0) body.velocity -= normal * (2 * into);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.EventSystems
{
	// The engine's part sets the selected object on a click.
	public class EventSystem
	{
		/// <summary>
		/// Always present here; Unity's EventSystem.current is null when the scene has no
		/// EventSystem.
		/// </summary>
		public static readonly EventSystem current = new EventSystem();
		public GameObject currentSelectedGameObject;
	}
}
