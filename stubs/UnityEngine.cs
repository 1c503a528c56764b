// Stand-in for the Unity engine (UnityEngine): not the engine, only the members that the game's
// scripts and the host in example/ call. The host builds the assets and scenes and calls
// Engine.Frame once a frame; Physics casts only against SphereColliders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;
		static readonly List<Object> doomed = new List<Object>();

		// As in Unity, a destroyed object compares equal to null.
		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }

		/// <summary>Copies a GameObject's hierarchy and its components' fields; references into the
		/// copied hierarchy point at the copies. The copy wakes if it is active.</summary>
		public static Object Instantiate(Object original)
		{
			var go = original as GameObject;
			// Only a GameObject can be copied here; any other Object, such as a component, throws
			// with this message, unlike Unity, which clones the component's whole GameObject and
			// returns the copied component.
			if (go == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			var copy = Copy(go, null, map);
			copy.name = go.name + "(Clone)";
			// Every instance field is copied, private and unserialized ones included, unlike
			// Unity, which copies only serialized fields.
			foreach (var pair in map.Where(p => !(p.Key is Transform)))
				for (var t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(GameObject); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
			copy.Wake();
			return copy;
		}

		static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> map)
		{
			var c = new GameObject(o.name) { tag = o.tag, layer = o.layer, active = o.active };
			var t = c.transform;
			t.Attach(parent);
			t.localPosition = o.transform.localPosition;
			t.localRotation = o.transform.localRotation;
			t.localScale = o.transform.localScale;
			map[o] = c;
			map[o.transform] = c.transform;
			foreach (var k in o.components)
			{
				var n = (Component)Activator.CreateInstance(k.GetType());
				n.gameObject = c;
				c.components.Add(n);
				map[k] = n;
			}
			foreach (var child in o.transform.children) Copy(child.gameObject, c.transform, map);
			return c;
		}

		static object Map(object v, Dictionary<Object, Object> map)
		{
			Object m;
			if (v is Object o) return map.TryGetValue(o, out m) ? m : o;
			if (!(v is Object[] a)) return v;
			var n = (Object[])Array.CreateInstance(a.GetType().GetElementType(), a.Length);
			for (int i = 0; i < a.Length; i++) n[i] = (Object)Map(a[i], map);
			return n;
		}

		/// <summary>Takes effect at the end of the frame, and calls OnDestroy.</summary>
		public static void Destroy(Object obj) { if (obj) doomed.Add(obj); }

		internal static void Sweep()
		{
			while (doomed.Count > 0)
			{
				var o = doomed[0];
				doomed.RemoveAt(0);
				if (o) o.Kill();
			}
		}

		internal virtual void Kill() { destroyed = true; }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			// Results come in creation order, which the host relies on; Unity does not promise any
			// order.
			return GameObject.all.Where(g => g.inScene && g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	/// <summary>The host's side of the engine loop.</summary>
	public static class Engine
	{
		/// <summary>One frame: Start for new scripts, Update, due Invokes, LateUpdate, then the
		/// frame's Destroys and a requested scene load.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in Live().Where(b => !b.started))
			{
				b.started = true;
				b.Send("Start");
			}
			foreach (var b in Live().Where(b => b.started)) b.Send("Update");
			MonoBehaviour.RunInvokes();
			foreach (var b in Live().Where(b => b.started)) b.Send("LateUpdate");
			Object.Sweep();
			SceneManagement.SceneManager.Load();
		}

		static MonoBehaviour[] Live() { return Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled && b.awoken).ToArray(); }
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		/// <summary>Set by the host on an asset (a prefab): it and its children stay out of the
		/// scene, and only their copies wake.</summary>
		public bool prefab;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

		/// <summary>
		/// No OnEnable or OnDisable is sent here, unlike Unity, which calls them when an object is
		/// activated or deactivated; activation only sends Awake to components that have not had
		/// it.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (value) Wake();
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>Awake runs at once when the object is active in the scene.</summary>
		public Component AddComponent(Type componentType)
		{
			var c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			Wake();
			return c;
		}

		internal void Wake()
		{
			if (!inScene || !activeInHierarchy) return;
			foreach (var c in components.ToArray().Where(c => !c.awoken))
			{
				c.awoken = true;
				c.Send("Awake");
			}
			foreach (var t in transform.children.ToArray()) t.gameObject.Wake();
		}

		internal override void Kill()
		{
			foreach (var t in transform.children.ToArray()) t.gameObject.Kill();
			foreach (var c in components.ToArray()) c.Kill();
			transform.Attach(null);
			all.Remove(this);
			base.Kill();
		}

		/// <summary>
		/// A tag that was never defined just matches nothing here, unlike Unity, which throws for
		/// an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return all.Where(g => g.tag == tag && g.inScene && g.activeInHierarchy).ToArray(); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
	}

	public class Component : Object
	{
		internal bool awoken;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		/// <summary>Calls a message such as Awake or Update by name, as the engine does.</summary>
		internal void Send(string method)
		{
			// A Start or other message written as an IEnumerator is invoked but never iterated, so
			// its body does not run, unlike Unity, which runs it as a coroutine.
			try { GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		internal override void Kill()
		{
			if (awoken) Send("OnDestroy");
			gameObject.components.Remove(this);
			base.Kill();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();

		public void Invoke(string methodName, float time) { invokes.Add(Tuple.Create(this, methodName, Time.time + time)); }
		public void CancelInvoke(string methodName) { invokes.RemoveAll(i => ReferenceEquals(i.Item1, this) && i.Item2 == methodName); }

		internal static void RunInvokes()
		{
			var due = invokes.Where(i => i.Item3 <= Time.time).ToList();
			invokes.RemoveAll(due.Contains);
			foreach (var i in due)
				if (i.Item1) i.Item1.Send(i.Item2);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		internal N.Quaternion localRotation = N.Quaternion.Identity;

		/// <summary>As in Unity, a new parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return up; }
			// Only world position and rotation are kept across a reparent, unlike Unity, which
			// also adjusts localScale to keep the world scale.
			set
			{
				var p = position;
				var r = rotation;
				Attach(value);
				position = p;
				rotation = r;
			}
		}

		internal void Attach(Transform value)
		{
			up?.children.Remove(this);
			up = value;
			up?.children.Add(this);
		}

		public Transform root { get { return up == null ? this : up.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		N.Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : N.Quaternion.Inverse(up.rotation) * value; }
		}

		Vector3 lossyScale { get { return up == null ? localScale : Vector3.Scale(up.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + up.TransformDirection(Vector3.Scale(up.lossyScale, localPosition)); }
			set { localPosition = up == null ? value : Vector3.Scale(Vector3.From(N.Vector3.Transform((value - up.position).To(), N.Quaternion.Inverse(up.rotation))), up.lossyScale.Inverse()); }
		}

		static N.Quaternion Euler(Vector3 e)
		{
			const float rad = (float)Math.PI / 180;
			return N.Quaternion.CreateFromYawPitchRoll(e.y * rad, e.x * rad, e.z * rad);
		}

		public Vector3 eulerAngles { set { rotation = Euler(value); } }
		public Vector3 localEulerAngles { set { localRotation = Euler(value); } }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Euler(eulers); }
		public Vector3 TransformDirection(Vector3 direction) { return Vector3.From(N.Vector3.Transform(direction.To(), rotation)); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		internal Vector3 Inverse() { return new Vector3(1 / x, 1 / y, 1 / z); }
		internal N.Vector3 To() { return new N.Vector3(x, y, z); }
		internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	/// <summary>The log goes to standard error, apart from what the host shows.</summary>
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		/// <summary>
		/// Draws nothing here, unlike Unity, which draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	/// <summary>Values by key, kept in the file that the host names ("key=value" lines).</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string path;

		public static string file
		{
			get { return path; }
			set
			{
				path = value;
				values.Clear();
				if (File.Exists(path))
					foreach (var pair in File.ReadAllLines(path).Select(line => line.Split('=', 2)))
						values[pair[0]] = pair[1];
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { string v; return values.TryGetValue(key, out v) ? int.Parse(v) : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { string v; return values.TryGetValue(key, out v) ? v : defaultValue; }

		public static void SetInt(string key, int value)
		{
			// Every SetInt writes the whole file at once, unlike Unity, which writes PlayerPrefs
			// to disk on Save or on quit.
			values[key] = value.ToString();
			Save();
		}

		public static void DeleteAll()
		{
			values.Clear();
			Save();
		}

		public static void Save() { if (path != null) File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Resources
	{
		/// <summary>The host registers its assets here by path.</summary>
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
	}

	public struct LayerMask
	{
		/// <summary>The layer names, set by the host.</summary>
		public static readonly string[] names = new string[32];
		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}

	public class AnimationClip : Object { }
	public class Avatar : Object { }
	public class RuntimeAnimatorController : Object { }
	public class AudioClip : Object { }
	public class Material : Object { }
	public enum WrapMode { Default, Loop }

	public class AnimationState
	{
		public string name;
		public int layer;
		public bool enabled;
		public WrapMode wrapMode;
		/// <summary>Host-only: the transforms that AddMixingTransform limited the clip to.</summary>
		public readonly List<Transform> mixingTransforms = new List<Transform>();
		public void AddMixingTransform(Transform mix) { mixingTransforms.Add(mix); }
	}

	/// <summary>Clip states with layers; a cross-fade is immediate and stops the clips on the same layer.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		WrapMode mode;

		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }
		public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
		/// <summary>
		/// The clip itself is ignored and only a state of that name is made, unlike Unity, which
		/// keeps the clip to play.
		/// </summary>
		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { name = newName, wrapMode = mode }; }

		public WrapMode wrapMode
		{
			get { return mode; }
			set
			{
				mode = value;
				foreach (var s in states.Values) s.wrapMode = value;
			}
		}

		public bool IsPlaying(string name) { return this[name] != null && this[name].enabled; }
		public void Stop() { foreach (var s in states.Values) s.enabled = false; }

		public void CrossFade(string animation, float fadeLength = 0.3f)
		{
			var state = this[animation];
			if (state == null)
			{
				Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!");
				return;
			}
			foreach (var s in states.Values.Where(s => s.layer == state.layer)) s.enabled = false;
			state.enabled = true;
		}
	}

	public class Animator : Behaviour
	{
		public Avatar avatar;
		public RuntimeAnimatorController runtimeAnimatorController;
		/// <summary>
		/// Does nothing here, unlike Unity, which rebinds the Animator to the object's transforms.
		/// </summary>
		public void Rebind() { }
	}

	public class SphereCollider : Component
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public float distance;
		public Transform transform;
	}

	/// <summary>Casts against the scene's SphereColliders on the mask's layers. As in Unity, a
	/// collider that already holds the cast's start is missed.</summary>
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return SphereCast(origin, 0, direction, out hitInfo, maxDistance, layerMask);
		}

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			var d = N.Vector3.Normalize(direction.To());
			bool found = false;
			foreach (var c in Object.FindObjectsOfType<SphereCollider>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
			{
				var toCenter = (c.transform.position - origin).To();
				float reach = c.radius + radius, along = N.Vector3.Dot(toCenter, d);
				float off = toCenter.LengthSquared() - along * along;
				if (toCenter.LengthSquared() <= reach * reach || along < 0 || off > reach * reach) continue;
				float distance = along - (float)Math.Sqrt(reach * reach - off);
				if (distance > maxDistance || found && distance >= hitInfo.distance) continue;
				hitInfo = new RaycastHit { distance = distance, transform = c.transform };
				found = true;
			}
			return found;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	public struct Scene
	{
		public int buildIndex;
		public GameObject[] GetRootGameObjects() { return GameObject.all.Where(g => g.inScene && g.transform.parent == null).ToArray(); }
	}

	/// <summary>A scene loads at the end of the frame: the old scene's objects are destroyed, and the
	/// host builds the new one from sceneLoaded.</summary>
	public static class SceneManager
	{
		static Scene active;
		static int? next;
		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static Scene GetActiveScene() { return active; }
		public static void LoadScene(int sceneBuildIndex) { next = sceneBuildIndex; }

		internal static void Load()
		{
			if (next == null) return;
			foreach (var g in active.GetRootGameObjects()) Object.Destroy(g);
			Object.Sweep();
			active = new Scene { buildIndex = next.Value };
			next = null;
			sceneLoaded?.Invoke(active, LoadSceneMode.Single);
		}
	}
}
