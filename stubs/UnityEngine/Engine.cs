// Stand-in for the Unity engine: the frame loop that the host calls. Each frame runs Start for new
// behaviours, the fixed steps (FixedUpdate, then physics), Update, due Invoke timers and
// coroutines, then OnGUI with the frame's input; destroyed objects and level loads happen at the
// end of the frame. Engine messages are found by name on the class and its base classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frame = 1f / 60f;
		public static List<GameObject> objects = new List<GameObject>();
		public static List<GuiCall> gui = new List<GuiCall>();
		public static string[] levels = new string[0];
		public static Action<string> layOut;
		public static bool quit;
		public static int errors;
		internal static string pendingLevel;
		internal static bool loading;
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Timer> invokes = new List<Timer>();
		internal static List<Routine> routines = new List<Routine>();
		static float fixedTime;
		static int frameCount;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Timer { public MonoBehaviour owner; public string method; public float due; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float wakeAt; public int frame; public bool done; }

		// Sets the clocks back to zero, as a new run of the program starts them.
		public static void StartClock()
		{
			Time.time = Time.timeSinceLevelLoad = Time.realtimeSinceStartup = 0;
			frameCount = 0;
		}

		// Clears the scene and has the host lay out the named level.
		public static void Load(string name)
		{
			foreach (GameObject go in objects.ToArray()) Kill(go);
			objects.Clear(); invokes.Clear(); routines.Clear(); destroyQueue.Clear(); Physics.Reset();
			pendingLevel = null;
			Application.loadedLevelName = name;
			Application.loadedLevel = Array.IndexOf(levels, name);
			Time.timeSinceLevelLoad = 0;
			fixedTime = 0;
			loading = true;
			try { layOut(name); } finally { loading = false; }
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) AwakeTree(go);
		}

		// Takes an object out of the scene so that it serves as a prefab for Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			go.isPrefab = true;
			objects.Remove(go);
			foreach (Transform child in go.transform) Prefab(child.gameObject);
			return go;
		}

		public static void Frame()
		{
			if (quit) return;
			// Each frame advances every clock by a fixed 1/60 s, scaled by timeScale for game
			// time, whereas Unity measures the real length of each frame; realtimeSinceStartup
			// here is also that fixed step, not wall-clock time.
			float dt = frame * Time.timeScale;
			Time.realtimeSinceStartup += frame;
			Time.time += dt;
			Time.timeSinceLevelLoad += dt;
			Time.deltaTime = dt;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.enabled && Alive(b)) { b.started = true; Call(b, "Start", null); }
			fixedTime += dt;
			while (fixedTime >= Physics.step - 1e-5f)
			{
				fixedTime -= Physics.step;
				Time.deltaTime = Physics.step;
				Each("FixedUpdate");
				Physics.Simulate();
			}
			Time.deltaTime = dt;
			Each("Update");
			List<Timer> due = invokes.FindAll(t => t.due <= Time.time);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (Timer t in due)
			{
				invokes.Remove(t);
				if (t.owner) Call(t.owner, t.method, null);
			}
			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if (r.frame < frameCount && Time.time >= r.wakeAt) Advance(r);
				if (r.done) routines.Remove(r);
			}
			gui.Clear();
			GUI.NewFrame();
			Each("OnGUI");
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			frameCount++;
			if (pendingLevel != null) Load(pendingLevel);
		}

		static bool Alive(MonoBehaviour b) { return b && b.gameObject.activeInHierarchy; }
		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}
		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && Alive(b)) Call(b, message, null);
		}

		internal static void Advance(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Report(r.owner, e); more = false; }
			if (!more) { r.done = true; return; }
			WaitForSeconds w = r.body.Current as WaitForSeconds;
			// Any yield other than WaitForSeconds resumes on the next frame, including a yielded
			// Coroutine or WaitForFixedUpdate. Unity waits for a nested coroutine to finish and
			// for the next fixed step, respectively.
			r.wakeAt = Time.time + (w == null ? 0 : w.seconds);
			r.frame = frameCount;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
			methods[(type, name)] = m;
			return m;
		}

		internal static void Call(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Report(b, e.InnerException); }
		}
		static void Report(MonoBehaviour b, Exception e)
		{
			errors++;
			Console.Error.WriteLine(e.GetType().Name + " in " + b.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void SendMessage(GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && c) Call((MonoBehaviour)c, message, arg);
		}

		internal static void AwakeTree(GameObject go)
		{
			if (!go.activeInHierarchy || go.isPrefab) return;
			foreach (Component c in go.components.ToArray()) if (!c.awoken) AwakeComponent(c);
			foreach (Transform child in go.transform) AwakeTree(child.gameObject);
		}
		internal static void AwakeComponent(Component c)
		{
			c.awoken = true;
			if (c is MonoBehaviour) Call((MonoBehaviour)c, "Awake", null);
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform) Kill(child.gameObject);
			objects.Remove(go);
		}
		/// <summary>
		/// Destroying here only marks objects and unlinks them, and no OnDisable or OnDestroy
		/// message is sent, whereas Unity calls both on the behaviours it destroys.
		/// </summary>
		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			GameObject go = o as GameObject;
			Component c = o as Component;
			// Destroying a Transform component here destroys its whole game object, whereas Unity
			// refuses to destroy a Transform and logs an error.
			if (go != null) { go.transform.Detach(); Kill(go); }
			else if (c is Transform) DestroyNow(c.gameObject);
			else if (c != null) { c.gameObject.components.Remove(c); c.destroyed = true; }
			else o.destroyed = true;
		}

		// Instantiate: copies the object with its children and components, points references inside
		// the copy at the copy, names the copy "X(Clone)" and wakes it.
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation, bool place)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CloneTree(src, null, map);
			copy.name = src.name + "(Clone)";
			if (place) { copy.transform.localPosition = position; copy.transform.localRotation = rotation; }
			foreach (object o in map.Values) if (o is Component) Remap(o, map);
			AwakeTree(copy);
			return (Object)map[original];
		}
		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			map[src] = go;
			go.tag = src.tag; go.layer = src.layer;
			go.SetActiveQuiet(src.activeSelf);
			Transform t = go.transform;
			t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
			if (parent != null) { t.Attach(parent); }
			map[src.transform] = t;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component n = c is Animation ? ((Animation)c).CloneStates() : c is Renderer ? ((Renderer)c).CloneMaterial() : (Component)CloneObject(c);
				n.gameObject = go; n.awoken = false; n.destroyed = false;
				if (n is MonoBehaviour) ((MonoBehaviour)n).started = false;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform) CloneTree(child.gameObject, t, map);
			return go;
		}
		static MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static object CloneObject(object o) { return memberwise.Invoke(o, null); }
		/// <summary>
		/// Only fields that hold an Object, or an array of Objects, are pointed at the copy. A List
		/// of references still points at the original, whereas Unity's Instantiate also remaps
		/// serialized lists.
		/// </summary>
		static void Remap(object component, Dictionary<object, object> map)
		{
			for (Type t = component.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(component), n;
					if (v is Object && map.TryGetValue(v, out n)) f.SetValue(component, n);
					else if (v is Array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) != null && map.TryGetValue(a.GetValue(i), out n)) a.SetValue(n, i);
						f.SetValue(component, a);
					}
				}
		}
	}
}
