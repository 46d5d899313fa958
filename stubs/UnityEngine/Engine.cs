// Stand-in for the Unity engine's player loop (not a Unity API): the host-facing side that builds scenes, runs frames,
// delivers input, runs coroutines, invokes, 2D physics messages and destruction. See CONTRACT.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public static string PersistentDataPath = Path.Combine(Path.GetTempPath(), "Program");
		public static SystemLanguage Language = SystemLanguage.English;
		public static Action<int> BuildScene;
		public static bool QuitRequested { get; internal set; }

		internal static List<GameObject> all = new List<GameObject>();
		internal static int suspend, frame, scene;
		static int pendingScene = -1;
		static List<Coroutine> routines = new List<Coroutine>();
		static List<Inv> invokes = new List<Inv>();
		static List<(Object obj, double at)> doomed = new List<(Object, double)>();
		static List<(int frame, Action action, Component owner)> later = new List<(int, Action, Component)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		class Inv { public MonoBehaviour owner; public string name; public double due; public float rate; public bool dead; }

		public static void Reset()
		{
			// Every object and component is marked dead without sending OnDisable or OnDestroy, so
			// the host starts from nothing.
			foreach (GameObject g in all) { g.dead = true; foreach (Component c in g.comps) c.gone = true; }
			all.Clear(); version++; routines.Clear(); invokes.Clear(); doomed.Clear(); later.Clear();
			suspend = frame = scene = 0;
			pendingScene = -1;
			Time.Reset();
			Input.Reset();
			Physics2D.contacts.Clear();
			PlayerPrefs.Load();
			QuitRequested = false;
			Debug.logger.logEnabled = true;
			SceneManager.Clear();
			Screen.width = 1280; Screen.height = 720;
		}

		public static void Seed(int seed) => Random.rng = new System.Random(seed);

		public static GameObject Prefab(string name) { var g = new GameObject(name) { prefab = true }; version++; return g; }

		// the active list is kept until the hierarchy changes (version: objects made, (de)activated, parented, destroyed)
		internal static int version;
		static int listed = -1;
		static List<GameObject> active;

		public static IEnumerable<GameObject> Objects(bool includeInactive)
		{
			// While version is unchanged, the same cached list instance is handed out again.
			if (!includeInactive && listed == version) return active;
			var list = new List<GameObject>();
			foreach (GameObject g in all) if (g.transform.par == null && !g.dead && !g.prefab) Walk(g, includeInactive, list);
			if (!includeInactive) { active = list; listed = version; }
			return list;
		}

		static void Walk(GameObject g, bool includeInactive, List<GameObject> list)
		{
			if (!includeInactive && !g.self) return;
			list.Add(g);
			foreach (Transform k in g.transform.kids) Walk(k.go, includeInactive, list);
		}

		public static GameObject Find(string name, bool includeInactive) => Objects(includeInactive).FirstOrDefault(g => g.name == name);

		/// <summary>Runs action in the next frame, where animation events are due (for the Animator stand-in);
		/// skipped if owner is given and by then destroyed or inactive.</summary>
		public static void Later(Action action, Component owner = null) =>
			later.Add((frame + 1, action, owner));

		internal static void RequestScene(int n) => pendingScene = n;

		public static void LoadScene(int n)
		{
			pendingScene = -1;
			foreach (GameObject g in all.ToList())
				if (!g.dead && g.transform.par == null && !g.keep && !g.prefab) DestroyNow(g);
			scene = n;
			suspend++;
			try { BuildScene?.Invoke(n); }
			finally { suspend--; }
			Lifecycle(Behaviours());
			DestroyDue();
			SceneManager.Raise(n);
		}

		public static void Step(float dt)
		{
			frame++;
			Time.Advance(dt);
			Input.Frame();
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.enableSent && b.on && !b.gone && b.go.Live) { b.started = true; Message(b, "Start"); }
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enableSent && b.on && !b.gone && b.go.Live) Message(b, "Update");
			foreach (Coroutine c in routines.ToList())
				if (!c.done && c.frame <= frame && Time.t + 1e-6 >= c.until && (c.wait == null || c.wait.done)) Advance(c);
			routines.RemoveAll(c => c.done);
			RunInvokes();
			// Physics runs here once per Step, after Update and coroutines, whereas Unity steps
			// physics on its fixed timestep before Update.
			Physics2D.Step();
			foreach (var l in later.Where(l => l.frame <= frame).ToList())
			{
				later.Remove(l);
				if ((object)l.owner == null || (l.owner != null && l.owner.go.Live))
					try { l.action(); } catch (Exception e) { Report(l.action.Target ?? l.action.Method.DeclaringType, l.action.Method.Name, e); }
			}
			DestroyDue();
			// A scene requested during a Step is built at its end, so that scene's Start and
			// Update first run in the next Step.
			if (pendingScene >= 0) LoadScene(pendingScene);
		}

		public static void ApplicationPause(bool paused)
		{
			foreach (GameObject g in Objects(false)) Deliver(g, "OnApplicationPause", paused);
		}

		public static void Touch(Vector2 worldPos) => Input.queue.Add((0, worldPos));
		public static void Press(Vector2 worldPos) => Input.queue.Add((1, worldPos));
		public static void Release() => Input.queue.Add((2, Vector2.zero));
		public static void KeyDown(KeyCode key) => Input.queuedKeys.Add(key);

		// ---- lifecycle ----

		internal static List<MonoBehaviour> Behaviours() => Objects(false).SelectMany(g => g.comps).OfType<MonoBehaviour>().ToList();

		internal static List<GameObject> Subtree(GameObject g)
		{
			var list = new List<GameObject> { g };
			foreach (Transform k in g.transform.kids) list.AddRange(Subtree(k.go));
			return list;
		}

		internal static void Refresh(GameObject g) => Lifecycle(Subtree(g).SelectMany(x => x.comps).OfType<MonoBehaviour>().ToList());
		internal static void Refresh(GameObject g, Component c) { if (c is MonoBehaviour b) Lifecycle(new List<MonoBehaviour> { b }); }

		// Awake for the ones first live, then OnEnable / OnDisable where the state changed; deactivation stops coroutines.
		static void Lifecycle(List<MonoBehaviour> list)
		{
			if (suspend > 0) return;
			foreach (MonoBehaviour b in list)
				if (!b.awoken && !b.gone && b.go.Live) { b.awoken = true; Message(b, "Awake"); }
			foreach (MonoBehaviour b in list)
			{
				bool live = !b.gone && b.go.Live;
				if (live && b.awoken && b.on && !b.enableSent) { b.enableSent = true; Message(b, "OnEnable"); }
				else if ((!live || !b.on) && b.enableSent) { b.enableSent = false; Message(b, "OnDisable"); }
				if (!live) StopCoroutines(b);
			}
		}

		// ---- messages ----

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				m = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition);
			return methods[(type, name)] = m;
		}

		internal static object Call(MonoBehaviour b, MethodInfo m, object arg)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				// A missing argument for a value-type parameter becomes its default, for example 0
				// for an int or false for a bool.
				args = new[] { arg == null && pt.IsValueType ? Activator.CreateInstance(pt) : arg };
			}
			try { return m.Invoke(b, args); }
			catch (TargetInvocationException e) { Report(b, m.Name, e.InnerException); }
			catch (ArgumentException e) { Report(b, m.Name, e); }
			return null;
		}

		internal static void Report(object owner, string method, Exception e)
		{
			string type = owner is Type t ? t.Name : owner.GetType().Name;
			Console.Error.WriteLine("[exception] " + type + "." + method + ": " + e.Message);
		}

		static void Message(MonoBehaviour b, string name)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m != null && m.GetParameters().Length == 0) Call(b, m, null);
		}

		// to every behaviour of the object that declares the method (physics, mouse and pause messages)
		internal static bool Deliver(GameObject g, string name, object arg)
		{
			bool any = false;
			foreach (MonoBehaviour b in g.comps.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = b.gone ? null : FindMethod(b.GetType(), name);
				if (m == null) continue;
				any = true;
				Call(b, m, arg);
			}
			return any;
		}

		internal static void SendMessage(GameObject g, string name, object arg, SendMessageOptions options)
		{
			if (!Deliver(g, name, arg) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- coroutines and invokes ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string label)
		{
			if (routine == null) return null;
			if (owner.Dead || !owner.go.Live)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			string n = routine.GetType().Name;
			var c = new Coroutine { owner = owner, routine = routine, label = label ?? (n.StartsWith("<") ? n.Substring(1, n.IndexOf('>') - 1) : n) };
			routines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(c.owner, c.label, e); more = false; }
			if (c.done) return;
			if (!more)
			{
				c.done = true;   // whoever waits on it goes on at once
				// Parents waiting on this coroutine resume within this same Step if their own
				// frame and time have come.
				foreach (Coroutine p in routines.Where(p => p.wait == c && !p.done && p.frame <= frame && Time.t + 1e-6 >= p.until).ToList()) Advance(p);
				return;
			}
			c.frame = frame + 1;
			c.until = 0;
			c.wait = null;
			switch (c.routine.Current)
			{
				case WaitForSeconds w: c.until = Time.t + w.seconds; break;
				case Coroutine k: c.wait = k; break;
				case IEnumerator e: c.wait = StartCoroutine(c.owner, e, null); break;
			}
		}

		internal static void StopCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine c in routines) if (c.owner == (object)b) c.done = true;
		}

		internal static void Invoke(MonoBehaviour b, string name, float time, float rate) =>
			invokes.Add(new Inv { owner = b, name = name, due = Time.t + time, rate = rate });

		internal static void CancelInvoke(MonoBehaviour b)
		{
			foreach (Inv v in invokes) if (v.owner == (object)b) v.dead = true;
		}

		static void RunInvokes()
		{
			foreach (Inv v in invokes.ToList())
				for (int n = 0; !v.dead && v.due <= Time.t + 1e-6 && n < 100; n++)
				{
					MethodInfo m = v.owner.Dead ? null : FindMethod(v.owner.GetType(), v.name);
					if (m == null && !v.owner.Dead) Debug.LogError("Trying to Invoke method: " + v.owner.GetType().Name + "." + v.name + " couldn't be called.");
					if (v.rate > 0 && m != null) v.due += v.rate; else v.dead = true;
					if (m != null) Call(v.owner, m, null);
				}
			invokes.RemoveAll(v => v.dead);
		}

		// ---- destruction ----

		internal static void Destroy(Object obj, float t)
		{
			if (obj != null) doomed.Add((obj, Time.t + t));
		}

		static void DestroyDue()
		{
			var due = doomed.Where(d => d.at <= Time.t + 1e-6).ToList();
			doomed.RemoveAll(d => d.at <= Time.t + 1e-6);
			foreach (var d in due) DestroyNow(d.obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is Component c)
			{
				// This is ignored silently, whereas Unity logs an error for destroying a
				// Transform.
				if (c is Transform) return;
				Disable(c);
				c.go.comps.Remove(c);
				return;
			}
			if (!(obj is GameObject g)) return;
			List<GameObject> sub = Subtree(g);
			foreach (GameObject x in sub) foreach (Component k in x.comps.ToList()) Disable(k);
			g.transform.par?.kids.Remove(g.transform);
			g.transform.par = null;
			foreach (GameObject x in sub) x.dead = true;
			version++;
			all.RemoveAll(x => x.dead);
		}

		/// <summary>
		/// Only OnDisable is sent here; no OnDestroy message is sent, unlike Unity.
		/// </summary>
		static void Disable(Component c)
		{
			if (c is MonoBehaviour b)
			{
				if (b.enableSent) { b.enableSent = false; Message(b, "OnDisable"); }
				StopCoroutines(b);
				CancelInvoke(b);
			}
			c.gone = true;
		}

		// ---- Instantiate ----

		internal static T Clone<T>(T original, Action<Transform> place = null) where T : Object
		{
			GameObject src = original as GameObject ?? (original as Component)?.go;
			if (src == null)
				return (T)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root;
			suspend++;
			try
			{
				root = Copy(src, null, map);
				foreach (var pair in map.ToList())
					if (pair.Key is Component oc) CopyFields(oc, (Component)pair.Value, map);
				root.name = src.name + "(Clone)";
				root.transform.position = src.transform.position;
				root.transform.rotation = src.transform.rotation;
				place?.Invoke(root.transform);
			}
			finally { suspend--; version++; }
			Refresh(root);
			return (T)map[original];
		}

		static GameObject Copy(GameObject s, Transform parent, Dictionary<object, object> map)
		{
			// The prefab flag is not carried over, so a copy of a template is live; its active
			// state, tag and layer are kept.
			var g = new GameObject(s.name) { self = s.self, tag = s.tag, layer = s.layer };
			if (parent != null) { g.transform.par = parent; parent.kids.Add(g.transform); }
			map[s] = g;
			map[s.transform] = g.AddComponent(s.transform.GetType());
			foreach (Component c in s.comps.Skip(1))
				if (!c.gone) { var n = (Component)Activator.CreateInstance(c.GetType(), true); g.Attach(n); map[c] = n; }
			foreach (Transform k in s.transform.kids) Copy(k.go, g.transform, map);
			return g;
		}

		// Scripts get their serialized fields (public or [SerializeField]) as Unity copies them; engine parts every field.
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			bool script = from is MonoBehaviour && from.GetType().Assembly != typeof(Engine).Assembly;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					// par and kids are skipped because Copy has already built the copy's own
					// hierarchy.
					if (t == typeof(Transform) && (f.Name == "par" || f.Name == "kids")) continue;
					if (script && !Serialized(f)) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
				}
			if (from is Behaviour b) ((Behaviour)to).on = b.on;
		}

		static bool Serialized(FieldInfo f) =>
			!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType);

		static bool Serializable(Type t) =>
			t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
			|| (t.IsArray ? t.GetArrayRank() == 1 && Serializable(t.GetElementType())
			: t.IsGenericType ? t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0])
			: (t.IsValueType && t.Namespace == "UnityEngine") || Custom(t));

		static bool Custom(Type t) =>
			t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");

		static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out object n) ? n : o;
				case Array a:
					var r = (Array)a.Clone();
					for (int i = 0; i < r.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth), i);
					return r;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(t);
				foreach (object x in (IList)v) list.Add(CopyValue(x, map, depth));
				return list;
			}
			// Past depth 8, the original instance is shared by both objects instead of being
			// copied.
			if (t.IsValueType || !Custom(t) || depth > 8 || t == typeof(string)) return v;
			object copy = RuntimeHelpers.GetUninitializedObject(t);
			// A nested serializable class gets every field copied here, private ones without
			// SerializeField too, while Unity copies only serialized fields.
			for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
				foreach (FieldInfo f in b.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
			return copy;
		}
	}
}
