// Stand-in for the Unity engine (UnityEngine), which can't run here. It is not the engine: it holds
// only the members the game's scripts call, working plainly (scene objects, the MonoBehaviour life
// cycle, frames, input, box-collider raycasts, PlayerPrefs), plus the host-facing Engine class and
// a few setters through which a host registers its scene loader, gives input and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class HideInInspectorAttribute : Attribute
	{
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3(0, 0, 1);
		/// <summary>
		/// Any index other than 0 or 1 gives z in this stub, whereas Unity throws for an index
		/// outside 0 to 2.
		/// </summary>
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>
		/// Turns z degrees about z, then x about x, then y about y, as Unity's Euler angles do.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return Turn(y, 0, 1, 0) * Turn(x, 1, 0, 0) * Turn(z, 0, 0, 1);
		}

		static Quaternion Turn(float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public Vector3 eulerAngles
		{
			get
			{
				float ex = (float)Math.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1));
				float ey = (float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = (float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees(float radians)
		{
			float d = (float)(radians * 180 / Math.PI);
			return d < 0 ? d + 360 : d;
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Transform transform => collider.transform;
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
		public static float Ceil(float f) => (float)Math.Ceiling(f);
		public static float Max(float a, float b) => Math.Max(a, b);

		/// <summary>
		/// Eases current toward target as a critically damped spring that gets there in about
		/// smoothTime, over Time.deltaTime.
		/// </summary>
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float omega = 2f / Math.Max(0.0001f, smoothTime);
			float k = omega * Time.deltaTime;
			float decay = 1f / (1f + k + 0.48f * k * k + 0.235f * k * k * k);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			float output = target + (change + temp) * decay;
			if((target - current > 0) == (output > target))
			{
				output = target;
				currentVelocity = 0;
			}
			return output;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int Range(int min, int max) => generator.Next(min, max);
		public static float value => (float)generator.NextDouble();
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 960 by 640 size in this stub; Unity reports the real screen size.
		/// </summary>
		public static int width = 960;
		public static int height = 640;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		/// <summary>
		/// Host: builds the named scene with new GameObjects; LoadLevel calls it at the frame's end.
		/// </summary>
		public static Action<string> loader;
		/// <summary>
		/// Starts as NotReachable and nothing here changes it, whereas Unity reports the device's
		/// actual connection.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
		internal static string pending;

		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) => pending = name;
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
	}

	/// <summary>
	/// Only two keys exist here, unlike Unity's full KeyCode set, so "key" accepts only Escape or
	/// Space.
	/// </summary>
	public enum KeyCode
	{
		Escape,
		Space
	}

	public struct Touch
	{
		public Vector2 position, deltaPosition;
	}

	/// <summary>
	/// What the host gave for this frame; cleared at the frame's end.
	/// </summary>
	public static class Input
	{
		static List<Touch> touches = new List<Touch>();
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static bool mouseDown;

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		/// <summary>
		/// An unknown key name gives false in this stub, whereas Unity throws an ArgumentException.
		/// </summary>
		public static bool GetKeyDown(string name) => Enum.TryParse(name, true, out KeyCode key) && keys.Contains(key);

		/// <summary>Host: a mouse click at this screen point.</summary>
		public static void Click(Vector3 point)
		{
			mouseDown = true;
			mousePosition = point;
		}

		/// <summary>Host: a touch at this screen point that moved by delta; as on phones, the mouse follows it.</summary>
		public static void AddTouch(Vector2 point, Vector2 delta)
		{
			touches.Add(new Touch { position = point, deltaPosition = delta });
			mousePosition = point;
		}

		/// <summary>Host: a key pressed.</summary>
		public static void Press(KeyCode key) => keys.Add(key);

		internal static void Clear()
		{
			touches.Clear();
			keys.Clear();
			mouseDown = false;
		}
	}

	public static class GUILayout
	{
		/// <summary>What the last OnGUI showed, a control an entry; buttons in brackets.</summary>
		public static List<string> shown = new List<string>();
		/// <summary>Host: the text of the button pressed in the next frame.</summary>
		public static string pressed;

		public static void Label(string text) => shown.Add(text);
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }

		/// <summary>
		/// Returns true when the host's pressed text matches the label, not on a real click.
		/// BeginHorizontal and EndHorizontal above do no layout at all.
		/// </summary>
		public static bool Button(string text)
		{
			shown.Add("[" + text + "]");
			return text == pressed;
		}
	}

	/// <summary>
	/// Saved int and float values, written by Save to the file named by PLAYERPREFS_FILE (default
	/// .playerprefs in the user's home) and read back from it on first use.
	/// </summary>
	public static class PlayerPrefs
	{
		static string loadedPath;
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
					?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs");
				if(path != loadedPath)
				{
					loadedPath = path;
					values = new Dictionary<string, object>();
					foreach(string[] line in (File.Exists(path) ? File.ReadAllLines(path) : new string[0]).Select(l => l.Split('\t')).Where(l => l.Length == 3))
					{
						values[line[0]] = line[1] == "int" ? int.Parse(line[2], CultureInfo.InvariantCulture) : (object)float.Parse(line[2], CultureInfo.InvariantCulture);
					}
				}
				return values;
			}
		}

		public static int GetInt(string key) => Values.TryGetValue(key, out object value) && value is int i ? i : 0;
		public static float GetFloat(string key) => Values.TryGetValue(key, out object value) && value is float f ? f : 0;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void SetFloat(string key, float value) => Values[key] = value;

		public static void Save()
		{
			Dictionary<string, object> saved = Values;
			File.WriteAllLines(loadedPath, saved.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}

	public class Object
	{
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		internal Object Clone() => (Object)MemberwiseClone();

		/// <summary>
		/// Copies a GameObject with its children and components, field values included, into the scene.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Copy((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if(copy.activeSelf)
			{
				copy.Life(true);
			}
			return copy;
		}

		/// <summary>
		/// Removes the GameObject and its children after t seconds, at the frame's end.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			// Only GameObjects work here: a component makes this cast throw, whereas Unity removes
			// just that component. Instantiate has the same limit.
			Engine.destroys.Add(((GameObject)obj, Time.timeSinceLevelLoad + t));
		}

		public static T[] FindObjectsOfType<T>()
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";

		/// <summary>
		/// Joins the current scene.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool inScene => all.Contains(this);

		public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if(component is MonoBehaviour behaviour && activeInHierarchy && inScene && !Engine.loading)
			{
				behaviour.Life(true);
			}
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// The object's own components first, then its active children's.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			return components.OfType<T>().Concat(transform.children.Where(c => c.gameObject.activeSelf).SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if(was != activeInHierarchy)
			{
				Life(value);
			}
		}

		/// <summary>
		/// Only parameterless methods are called here, and a missing receiver is silently ignored;
		/// Unity's default logs an error.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				behaviour.Call(methodName);
			}
		}

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

		/// <summary>
		/// Runs Awake and OnEnable, or OnDisable, on the behaviours of this object and its active children.
		/// </summary>
		internal void Life(bool enable)
		{
			if(!inScene || Engine.loading)
			{
				return;
			}
			foreach(MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				behaviour.Life(enable);
			}
			foreach(Transform child in transform.children.Where(c => c.gameObject.activeSelf).ToList())
			{
				child.gameObject.Life(enable);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => GetComponent<Animation>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public Renderer renderer => GetComponent<Renderer>();
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
	}

	/// <summary>
	/// Position follows the parent's; rotation and scale are the object's own.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Only the parent's position is added here: parent rotation and scale are ignored and
			// rotation is not inherited, unlike Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal object Call(string method)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return info?.Invoke(this, null);
		}

		internal void Life(bool enable)
		{
			if(enable && !awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if(enabled && awoken)
			{
				Call(enable ? "OnEnable" : "OnDisable");
			}
		}

		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));
		internal List<(string method, IEnumerator routine)> invokes = new List<(string, IEnumerator)>();

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			IEnumerator routine = Repeat(methodName, time, repeatRate);
			invokes.Add((methodName, routine));
			StartCoroutine(routine);
		}

		public void CancelInvoke(string methodName)
		{
			invokes.Where(i => i.method == methodName).ToList().ForEach(i => Engine.Stop(i.routine));
			invokes.RemoveAll(i => i.method == methodName);
		}

		IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while(true)
			{
				Call(methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

		/// <summary>
		/// A ray from the camera's position, offset a unit a pixel from the screen's centre, along its forward.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 point)
		{
			// The ray's origin is offset one unit per pixel from the camera's centre and it runs
			// parallel to the camera's forward, ignoring the projection Unity would apply.
			Vector3 offset = new Vector3(point.x - Screen.width / 2f, point.y - Screen.height / 2f, 0);
			return new Ray(transform.position + transform.rotation * offset, transform.TransformDirection(Vector3.forward));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(local.x + Screen.width / 2f, local.y + Screen.height / 2f, local.z);
		}
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo);

		/// <summary>
		/// The nearest hit along the ray on the axis-aligned box colliders of active objects.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			// Tests only box colliders, as axis-aligned boxes that ignore rotation and scale, and
			// a ray starting inside a box hits it at distance 0; Unity respects rotation and scale
			// and does not report colliders that contain the origin.
			hitInfo = default(RaycastHit);
			float nearest = float.MaxValue;
			foreach(BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
			{
				Vector3 low = box.transform.position + box.center - box.size * 0.5f;
				Vector3 high = low + box.size;
				float near = 0, far = float.MaxValue;
				for(int i = 0; i < 3; i++)
				{
					if(direction[i] == 0)
					{
						if(origin[i] < low[i] || origin[i] > high[i])
						{
							far = -1;
						}
						continue;
					}
					float a = (low[i] - origin[i]) / direction[i], b = (high[i] - origin[i]) / direction[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if(near <= far && near < nearest)
				{
					nearest = near;
					hitInfo = new RaycastHit { collider = box, point = origin + direction * near };
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Sprite : Object
	{
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class ParticleSystem : Component
	{
	}

	public class Animation : Component
	{
		/// <summary>The clip last asked for.</summary>
		public string playing;

		public void CrossFade(string animation) => playing = animation;
	}

	/// <summary>
	/// The host's side: prefabs, and the frame step that drives the scene.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 32;
		internal static bool loading;
		internal static List<(GameObject target, float at)> destroys = new List<(GameObject, float)>();
		static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		/// <summary>
		/// A GameObject kept out of the scene, not found and with no life cycle, until copied by Instantiate.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			GameObject.all.Remove(prefab);
			return prefab;
		}

		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			foreach(Component component in original.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)component.Clone();
				clone.gameObject = copy;
				if(clone is MonoBehaviour behaviour)
				{
					behaviour.awoken = behaviour.started = false;
					behaviour.invokes = new List<(string, IEnumerator)>();
				}
				copy.components.Add(clone);
			}
			foreach(Transform child in original.transform.children)
			{
				Copy(child.gameObject, copy.transform);
			}
			return copy;
		}

		internal static void Run(MonoBehaviour owner, IEnumerator routine)
		{
			if(routine.MoveNext())
			{
				routines.Add((owner, routine, Time.timeSinceLevelLoad + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}

		internal static void Stop(IEnumerator routine) => routines.RemoveAll(r => r.routine == routine);

		static List<MonoBehaviour> Live() => Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToList();

		/// <summary>
		/// Runs one frame: pending Starts, Updates, OnGUI, coroutines and due Destroys, then clears the
		/// frame's input and loads a level asked for. True when a level was loaded.
		/// </summary>
		public static bool Step()
		{
			Time.deltaTime = FrameTime;
			Time.timeSinceLevelLoad += FrameTime;
			foreach(MonoBehaviour behaviour in Live().Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach(MonoBehaviour behaviour in Live().Where(b => b.started))
			{
				if(behaviour.gameObject.activeInHierarchy)
				{
					behaviour.Call("Update");
				}
			}
			GUILayout.shown.Clear();
			// OnGUI runs once per frame here, while Unity may call it several times in one frame.
			Live().ForEach(b => b.Call("OnGUI"));
			foreach(var entry in routines.ToList())
			{
				if(!entry.owner.gameObject.activeInHierarchy || !entry.owner.gameObject.inScene)
				{
					routines.Remove(entry);
				}
				else if(entry.at <= Time.timeSinceLevelLoad)
				{
					routines.Remove(entry);
					Run(entry.owner, entry.routine);
				}
			}
			foreach(var entry in destroys.Where(d => d.at <= Time.timeSinceLevelLoad).ToList())
			{
				destroys.Remove(entry);
				Remove(entry.target);
			}
			Input.Clear();
			GUILayout.pressed = null;
			if(Application.pending == null)
			{
				return false;
			}
			string level = Application.pending;
			Application.pending = null;
			GameObject.all.Where(g => g.transform.parent == null).ToList().ForEach(Remove);
			routines.Clear();
			destroys.Clear();
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevelName = level;
			loading = true;
			Application.loader(level);
			loading = false;
			GameObject.all.Where(g => g.transform.parent == null && g.activeSelf).ToList().ForEach(g => g.Life(true));
			return true;
		}

		static void Remove(GameObject target)
		{
			if(!target.inScene)
			{
				return;
			}
			if(target.activeInHierarchy)
			{
				target.Life(false);
			}
			foreach(GameObject gone in target.Tree().ToList())
			{
				GameObject.all.Remove(gone);
			}
			target.transform.parent = null;
		}
	}
}
