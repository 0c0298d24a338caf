// Stand-in for the Unity engine (UnityEngine): a plain host for the game's scripts, not a rebuild.
// Objects and components, the player loop (Awake, OnEnable, Start, FixedUpdate, Update, coroutines,
// Invoke, OnDisable), scene loading, PlayerPrefs and the vector math the scripts turn things by.
// Nothing is drawn, simulated or heard. Host at the end is the host-side entry, not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object equals null and tests false, as in Unity.
		public static implicit operator bool (Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return a ? ReferenceEquals (a, b) : !b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object other && this == other; }
		public override int GetHashCode () { return base.GetHashCode (); }

		internal Object Copy () { return (Object)MemberwiseClone (); }

		public static T Instantiate<T> (T original) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
			GameObject copy = Host.Clone (source, null);
			copy.name = source.name + "(Clone)";
			if (copy.active) Host.Activate (copy, true);
			return original is GameObject ? (T)(object)copy : (T)(object)copy.components[source.components.IndexOf ((Component)(object)original)];
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate (original);
			Transform place = (copy as GameObject ?? ((Component)(object)copy).gameObject).transform;
			place.position = position;
			place.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object o) { Host.doomed.Add (o); }

		public static void DontDestroyOnLoad (Object o) { (o as GameObject ?? ((Component)o).gameObject).kept = true; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, kept;
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Host.Objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy && !Host.building) Host.Activate (this, !was);
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () where T : Component { return components.OfType<T> ().ToArray (); }

		/// <summary>Itself first, then its children in order, inactive ones too.</summary>
		public T GetComponentInChildren<T> () where T : Component
		{
			// Inactive children are searched too, unlike Unity, whose GetComponentInChildren
			// without an argument skips inactive objects.
			T found = GetComponent<T> ();
			for (int i = 0; found is null && i < transform.childCount; i++)
				found = transform.GetChild (i).gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			if (!Host.building && activeInHierarchy) Host.Wake (c);
			return c;
		}

		/// <summary>
		/// A tag that no object carries gives null here; Unity throws for a tag not defined in its
		/// tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) { return Host.Objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy); }
		/// <summary>
		/// The name is matched whole; Unity reads a name containing slashes as a path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find (string name) { return Host.Objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy); }

		public void SendMessage (string methodName, object value = null)
		{
			// With no method of that name on any script nothing happens, while Unity's SendMessage
			// logs an error when nothing receives it.
			foreach (MonoBehaviour m in GetComponents<MonoBehaviour> ()) Host.Send (m, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour m && m.awake && gameObject.activeInHierarchy) Host.Send (m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Host.routines.Add (c);
			Host.Step (c);
			return c;
		}

		public void StopCoroutine (IEnumerator routine) { Host.routines.RemoveAll (c => c.routine == routine); }

		public void Invoke (string methodName, float time) { Host.invokes.Add (new Coroutine { owner = this, method = methodName, due = Time.time + time }); }

		public static void print (object message) { Debug.Log (message); }
	}

	/// <summary>A running coroutine, or a pending Invoke when method is set.</summary>
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal float due;
		internal int frame;
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform up;
		/// <summary>
		/// position is stored on each object and does not follow the parent, while in Unity moving
		/// a parent moves its children; rotation, by contrast, is kept relative.
		/// </summary>
		public Vector3 position;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent { get { return up; } set { SetParent (value); } }
		public void SetParent (Transform p)
		{
			up?.children.Remove (this);
			up = p;
			p?.children.Add (this);
		}

		public Quaternion rotation
		{
			get { return up is null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up is null ? value : Quaternion.Inverse (up.rotation) * value; }
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void LookAt (Transform target) { rotation = Quaternion.LookRotation (target.position - position); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 up = new Vector3 (0, 1, 0), forward = new Vector3 (0, 0, 1);
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static readonly Quaternion identity = new Quaternion (0, 0, 0, 1);

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360;
			float s = (float)Math.Sin (half) / axis.magnitude;
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (half));
		}

		/// <summary>Yaw about up, then pitch about the turned right axis: forward points along the
		/// direction, with no roll.</summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			double yaw = Math.Atan2 (forward.x, forward.z);
			double pitch = -Math.Atan2 (forward.y, Math.Sqrt (forward.x * forward.x + forward.z * forward.z));
			return AngleAxis ((float)(yaw * 180 / Math.PI), Vector3.up) * AngleAxis ((float)(pitch * 180 / Math.PI), new Vector3 (1, 0, 0));
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion (-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion (v.x, v.y, v.z, 0) * Inverse (q);
			return new Vector3 (r.x, r.y, r.z);
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1f;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		/// <summary>The upper bound is left out.</summary>
		public static int Range (int min, int max) { return random.Next (min, max); }
		/// <summary>
		/// max is never returned here, while Unity's float Range may return it.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	public static class Application
	{
		public static void OpenURL (string url) { Console.WriteLine ("Opening " + url); }
		public static void Quit () { Host.Quit = true; }
	}

	/// <summary>Kept in memory and written to PlayerPrefs.txt in the working folder, so a later start
	/// sees what an earlier one saved.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				return values ??= File.Exists (FileName)
					? File.ReadAllLines (FileName).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1]))
					: new Dictionary<string, int> ();
			}
		}

		public static int GetInt (string key, int defaultValue = 0) { return Values.TryGetValue (key, out int v) ? v : defaultValue; }
		/// <summary>
		/// Each SetInt rewrites the whole file at once, while Unity writes PlayerPrefs to disk on
		/// quit or on PlayerPrefs.Save.
		/// </summary>
		public static void SetInt (string key, int value) { Values[key] = value; Save (); }
		public static void DeleteAll () { Values.Clear (); Save (); }
		static void Save () { File.WriteAllLines (FileName, Values.Select (p => p.Key + "=" + p.Value)); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop, isPlaying;
		/// <summary>
		/// isPlaying stays true once set, and PlayOneShot and PlayClipAtPoint do nothing; in Unity
		/// isPlaying goes false when a clip that doesn't loop ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void PlayOneShot (AudioClip clip) { }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();
		public void SetBool (string name, bool value) { parameters[name] = value; }
		public bool GetBool (string name) { return parameters.TryGetValue (name, out object v) && (bool)v; }
		public void SetInteger (string name, int value) { parameters[name] = value; }
		public int GetInteger (string name) { return parameters.TryGetValue (name, out object v) ? (int)v : 0; }
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		public readonly GameObject gameObject;
		public Collision (GameObject other) { gameObject = other; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }

	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute { public SpaceAttribute (float height) { } }

	/// <summary>Host-side entry, not Unity API: the example and the tests register the scene builder of
	/// each build index, start the game and run frames.</summary>
	public static class Host
	{
		public const float FrameTime = 1f / 60;
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action> ();
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		public static bool Quit;
		internal static bool building;
		internal static int scene, frame, next = -1;
		internal static double clock;
		internal static readonly List<Coroutine> routines = new List<Coroutine> (), invokes = new List<Coroutine> ();
		internal static readonly List<Object> doomed = new List<Object> ();

		/// <summary>A new game: every object goes, kept ones too, the clock restarts and the scene of
		/// that build index is loaded.</summary>
		public static void Start (int buildIndex)
		{
			Objects.ForEach (o => o.kept = false);
			routines.Clear ();
			invokes.Clear ();
			doomed.Clear ();
			next = -1;
			frame = 0;
			clock = Time.time = 0;
			Time.timeScale = 1;
			Quit = false;
			Load (buildIndex);
		}

		/// <summary>Runs frames for that many seconds of unscaled time, one frame at least.</summary>
		public static void Run (float seconds)
		{
			for (int i = Math.Max (1, (int)Math.Round (seconds / FrameTime)); i > 0 && !Quit; i--) Frame ();
		}

		public static void Frame ()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time = (float)(clock += Time.deltaTime);
			List<MonoBehaviour> scripts = Objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour m in scripts.Where (m => !m.started && Live (m)))
			{
				m.started = true;
				if (Send (m, "Start") is IEnumerator routine) m.StartCoroutine (routine);
			}
			foreach (MonoBehaviour m in scripts.Where (m => m.started && Live (m)))
			{
				// FixedUpdate runs exactly once per frame, just before Update, while Unity runs it
				// on its own fixed step, zero or more times per frame.
				Send (m, "FixedUpdate");
				Send (m, "Update");
			}
			foreach (Coroutine c in routines.ToArray ())
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) routines.Remove (c);
				else if (frame >= c.frame && Time.time >= c.due) Step (c);
			foreach (Coroutine c in invokes.ToArray ())
				if (!c.owner) invokes.Remove (c);
				else if (Time.time >= c.due) { invokes.Remove (c); Send (c.owner, c.method); }
			// No OnDestroy message is ever sent, while Unity calls OnDestroy on each destroyed
			// script that had woken.
			foreach (Object o in doomed.ToArray ())
				if (o is GameObject g) { if (g) Kill (g); }
				else if (o is Component c && c)
				{
					if (c is MonoBehaviour m && Live (m)) Send (m, "OnDisable");
					c.gameObject.components.Remove (c);
					c.destroyed = true;
				}
			doomed.Clear ();
			if (next >= 0)
			{
				int index = next;
				next = -1;
				Load (index);
			}
		}

		static bool Live (MonoBehaviour m) { return m && m.enabled && m.gameObject.activeInHierarchy; }

		/// <summary>Every root object that DontDestroyOnLoad doesn't keep goes; then the scene is built,
		/// and only then woken.</summary>
		internal static void Load (int buildIndex)
		{
			foreach (GameObject o in Objects.Where (o => o.transform.parent is null && !o.kept).ToList ()) Kill (o);
			scene = buildIndex;
			int first = Objects.Count;
			building = true;
			try { Scenes[buildIndex] (); }
			finally { building = false; }
			foreach (GameObject o in Objects.Skip (first).Where (o => o.transform.parent is null && o.active).ToList ()) Activate (o, true);
		}

		static void Kill (GameObject g)
		{
			if (g.activeInHierarchy) Activate (g, false);
			g.transform.SetParent (null);
			Mark (g);
		}

		static void Mark (GameObject g)
		{
			g.destroyed = true;
			Objects.Remove (g);
			g.components.ForEach (c => c.destroyed = true);
			g.transform.children.ForEach (t => Mark (t.gameObject));
		}

		/// <summary>The object and its active children became active (Awake once, OnEnable) or stopped
		/// being active (OnDisable).</summary>
		internal static void Activate (GameObject o, bool on)
		{
			foreach (MonoBehaviour m in o.GetComponents<MonoBehaviour> ())
				if (on) Wake (m);
				else if (m.awake && m.enabled) Send (m, "OnDisable");
			foreach (Transform t in o.transform.children.ToArray ())
				if (t.gameObject.active) Activate (t.gameObject, on);
		}

		internal static void Wake (Component c)
		{
			if (!(c is MonoBehaviour m)) return;
			if (!m.awake)
			{
				m.awake = true;
				Send (m, "Awake");
			}
			if (m.enabled) Send (m, "OnEnable");
		}

		/// <summary>A deep copy of the object and its children with their components, fields copied as
		/// they are.</summary>
		internal static GameObject Clone (GameObject source, Transform parent)
		{
			GameObject copy = new GameObject (source.name) { tag = source.tag, active = source.active };
			copy.transform.SetParent (parent);
			copy.transform.position = source.transform.position;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components.Skip (1))
			{
				Component d = (Component)c.Copy ();
				d.gameObject = copy;
				if (d is MonoBehaviour m) m.awake = m.started = false;
				copy.components.Add (d);
			}
			foreach (Transform t in source.transform.children) Clone (t.gameObject, copy.transform);
			return copy;
		}

		internal static void Step (Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext (); }
			catch (Exception e) { Debug.LogError (e); more = false; }
			if (!more)
			{
				routines.Remove (c);
				return;
			}
			c.frame = frame + 1;
			c.due = c.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
		}

		/// <summary>Calls a message by name, private ones too; an exception is logged and the loop goes
		/// on, as in Unity.</summary>
		internal static object Send (MonoBehaviour m, string method, object arg = null)
		{
			MethodInfo info = m.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null) return null;
			try { return info.Invoke (m, info.GetParameters ().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogError (e.InnerException); return null; }
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { public float fillAmount = 1f; }
	public class Text : Behaviour { public string text = ""; }
	public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public int buildIndex; }

	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene (int sceneBuildIndex) { Host.next = sceneBuildIndex; }
		public static Scene GetActiveScene () { return new Scene { buildIndex = Host.scene }; }
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
		/// <summary>
		/// The destination is only stored and the agent never moves, while Unity's agent walks
		/// toward it along the navmesh.
		/// </summary>
		public bool SetDestination (Vector3 target) { destination = target; return true; }
	}
}
