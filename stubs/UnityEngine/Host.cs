// Stand-in for the Unity engine: the player loop that Unity runs (scene loading, Awake, OnEnable,
// Start, Update, coroutines, destruction), with the host-side calls a start program or test uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static double now;
		internal static bool building;
		internal static int? levelToLoad;
		static int frame;
		static Action builder;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>The code that builds the scene; Load and Application.LoadLevel run it.</summary>
		public static void Register(Action build) => builder = build;

		/// <summary>Destroys the scene, builds it again, then wakes its active objects.</summary>
		public static void Load()
		{
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToArray()) Kill(g);
			routines.Clear();
			destroys.Clear();
			levelToLoad = null;
			building = true;
			try { builder(); } finally { building = false; }
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToArray()) Activate(g);
		}

		/// <summary>The root object of that name, or an object below it by a path like "maincvs/shop".</summary>
		public static Transform Find(string path)
		{
			string[] parts = path.Split(new[] { '/' }, 2);
			Transform root = objects.Select(g => g.transform).FirstOrDefault(t => t.parent == null && t.name == parts[0]);
			return root == null || parts.Length == 1 ? root : root.Find(parts[1]);
		}

		/// <summary>Input for the next frame.</summary>
		public static void Key(KeyCode key) => Input.keys.Add(key);
		public static void Touch() => Input.touchList.Add(new Touch { phase = TouchPhase.Began });
		public static void Mouse(bool pressed, Vector3 at)
		{
			Input.mousePosition = at;
			if (pressed) Input.down = true; else Input.up = true;
		}

		/// <summary>Runs frames of 1/60 s for that long.</summary>
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
		}

		/// <summary>One frame: Start, Update, coroutines, then the destruction and level load due.</summary>
		public static void Frame()
		{
			// Every frame advances a fixed 1/60 s, unlike Unity, which measures the real time
			// since the last frame, so time-based moves here are identical frame to frame.
			Time.deltaTime = 1f / 60f;
			now += Time.deltaTime;
			frame++;
			MonoBehaviour[] live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour mb in live)
			{
				if (!mb.started && Running(mb)) { mb.started = true; Call(mb, "Start", null); }
			}
			foreach (MonoBehaviour mb in live)
			{
				if (mb.started && Running(mb)) Call(mb, "Update", null);
			}
			foreach (Routine r in routines.ToArray())
			{
				bool due = r.resumeAt > 0 ? now + 1e-6 >= r.resumeAt : frame > r.frame;
				if (routines.Contains(r) && due) Step(r);
			}
			Input.keys.Clear();
			Input.touchList.Clear();
			Input.down = Input.up = false;
			foreach (var d in destroys.Where(d => d.at <= now + 1e-6).ToArray())
			{
				destroys.Remove(d);
				Kill(d.obj);
			}
			if (levelToLoad != null) { levelToLoad = null; Load(); }
		}

		static bool Running(MonoBehaviour mb) => mb && mb.enabled && mb.gameObject.activeInHierarchy;

		internal static void Activate(GameObject g)
		{
			if (building || !g.activeSelf) return;
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!mb.awoken) Wake(mb);
				else if (mb.enabled) Call(mb, "OnEnable", null);
			}
			foreach (Transform child in g.transform.children.ToArray()) Activate(child.gameObject);
		}

		internal static void Wake(MonoBehaviour mb)
		{
			mb.awoken = true;
			Call(mb, "Awake", null);
			if (mb.enabled) Call(mb, "OnEnable", null);
		}

		/// <summary>Calls the script's method of that name, if it has one; tells whether it had.</summary>
		internal static bool Call(MonoBehaviour mb, string method, object value)
		{
			if (!methods.TryGetValue((mb.GetType(), method), out MethodInfo m))
			{
				m = methods[(mb.GetType(), method)] = mb.GetType().GetMethods(Members).FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
			}
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object arg = value ?? (ps.Length == 1 && ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null);
			// The return value is dropped, so an IEnumerator Start only creates its iterator and
			// its body never runs, unlike Unity, which runs such a Start as a coroutine.
			m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, ps.Length == 0 ? null : new[] { arg }, null);
			return true;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			r.resumeAt = r.body.Current is WaitForSeconds w ? now + w.seconds : 0;
			r.frame = frame;
		}

		static void Kill(Object obj)
		{
			if (obj.destroyed) return;
			obj.destroyed = true;
			if (obj is GameObject g)
			{
				g.transform.parent = null;
				objects.Remove(g);
				foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().Where(mb => mb.awoken)) Call(mb, "OnDestroy", null);
				foreach (Component c in g.components) c.destroyed = true;
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
			}
			routines.RemoveAll(r => r.owner.destroyed);
		}

		/// <summary>
		/// Copies the object's whole hierarchy with its components. Engine components keep all their
		/// state; scripts keep their public fields, as Unity serializes them. Fields that point into
		/// the copied hierarchy point at the copies.
		/// </summary>
		internal static T Copy<T>(T original, (Vector3 position, Quaternion rotation)? place) where T : Object
		{
			GameObject source = original is Component oc ? oc.gameObject : (GameObject)(Object)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
			{
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
				{
					bool engine = t.Assembly == typeof(Host).Assembly;
					// Only public script fields are copied, unlike Unity, which also copies
					// private fields marked SerializeField; here those fields keep their defaults
					// in the copy.
					foreach (FieldInfo f in t.GetFields(Members | BindingFlags.DeclaredOnly).Where(f => engine ? f.Name != "awoken" && f.Name != "started" : f.IsPublic))
					{
						f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
					}
				}
			}
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = place?.position ?? source.transform.position;
			copy.transform.localRotation = place?.rotation ?? source.transform.rotation;
			Activate(copy);
			return (T)map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject { name = source.name, tag = source.tag, isStatic = source.isStatic, active = source.active };
			map[source] = copy;
			foreach (Component c in source.components)
			{
				var cc = (Component)Activator.CreateInstance(c.GetType());
				copy.Attach(cc);
				map[c] = cc;
			}
			Transform from = source.transform, to = copy.transform;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			foreach (Transform child in from.children)
			{
				Transform tc = CopyTree(child.gameObject, map).transform;
				to.children.Add(tc);
				typeof(Transform).GetField("parentTransform", Members).SetValue(tc, to);
			}
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Object[] array)
			{
				var copy = (Object[])Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy[i] = (Object)Remap(array[i], map);
				return copy;
			}
			return value;
		}
	}
}
