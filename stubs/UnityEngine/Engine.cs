/*
 * Stand-in for the Unity engine's player loop, which Unity itself runs and scripts never call: the
 * start builds its scene inside Load, then calls Step once a frame and Quit at the end. Messages are
 * the scripts' own methods, found by name whether private or not: Awake, then OnEnable, when an
 * object becomes active in the hierarchy for the first time (or its component is added while it
 * is); OnEnable and OnDisable on each later change; Start once before the component's first
 * Update; FixedUpdate and Update once a frame on active objects; OnApplicationQuit at Quit.
 * An exception in a message is logged and kept in Errors, and the frame goes on, as in Unity.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<GameObject> destroyed = new List<GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int quiet;

		public static readonly List<Exception> Errors = new List<Exception>();
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		/// <summary>Builds a scene: no message is sent until build has made every object.</summary>
		public static void Load(Action build) {
			Quietly(build);
			foreach (var o in objects.ToArray()) { Wake(o, false); }
		}

		public static void Step(float deltaTime) {
			Time.deltaTime = Time.smoothDeltaTime = deltaTime;
			Time.time += deltaTime;
			Input.BeginFrame();
			foreach (var c in Live()) { Begin(c); }
			foreach (var c in Live()) {
				if (Ready(c)) { Send(c, "FixedUpdate"); }
			}
			foreach (var c in Live()) {
				Begin(c);
				if (Ready(c)) { Send(c, "Update"); }
			}
			Input.EndFrame();
			foreach (var o in destroyed.ToArray()) { Remove(o); }
			destroyed.Clear();
		}

		public static void Quit() {
			foreach (var c in Live()) {
				if (Ready(c)) { Send(c, "OnApplicationQuit"); }
			}
			PlayerPrefs.Forget();
		}

		/// <summary>Drops every object and the frame's state, for a fresh scene.</summary>
		public static void Reset() {
			objects.Clear();
			destroyed.Clear();
			Errors.Clear();
			Time.time = Time.deltaTime = Time.smoothDeltaTime = 0f;
			Input.Clear();
			PlayerPrefs.Forget();
		}

		internal static void Quietly(Action action) {
			quiet++;
			try { action(); } finally { quiet--; }
		}

		/// <summary>Sends the messages for what change does to the activity of root and its children.</summary>
		internal static void Change(GameObject root, Action change) {
			var tree = new List<GameObject>();
			Collect(root, tree);
			var was = tree.ConvertAll(o => o.activeInHierarchy);
			change();
			for (int i = 0; i < tree.Count; i++) {
				if (tree[i].activeInHierarchy == was[i]) { continue; }
				foreach (var c in tree[i].components.ToArray()) {
					if (tree[i].activeInHierarchy) { Enable(c); } else { Disable(c); }
				}
			}
		}

		internal static void Wake(GameObject root, bool children = true) {
			var tree = new List<GameObject>();
			if (children) { Collect(root, tree); } else { tree.Add(root); }
			foreach (var o in tree) {
				foreach (var c in o.components.ToArray()) { Enable(c); }
			}
		}

		internal static void Enable(Component c) {
			if (quiet > 0 || !c.gameObject.activeInHierarchy) { return; }
			if (!c.awoken) {
				c.awoken = true;
				Send(c, "Awake");
			}
			if (!c.enabled && c.gameObject.activeInHierarchy) {
				c.enabled = true;
				Send(c, "OnEnable");
			}
		}

		static void Disable(Component c) {
			if (quiet > 0 || !c.enabled || c.gameObject.activeInHierarchy) { return; }
			c.enabled = false;
			Send(c, "OnDisable");
		}

		internal static void Destroy(GameObject o) {
			if (!destroyed.Contains(o)) { destroyed.Add(o); }
		}

		static void Remove(GameObject o) {
			if (o.destroyed) { return; }
			var tree = new List<GameObject>();
			Collect(o, tree);
			foreach (var each in tree) {
				each.destroyed = true;
				foreach (var c in each.components) { Disable(c); }
				objects.Remove(each);
			}
			if (o.transform.parent != null) { o.transform.parent.children.Remove(o.transform); }
		}

		static void Collect(GameObject o, List<GameObject> tree) {
			tree.Add(o);
			foreach (var child in o.transform.children) { Collect(child.gameObject, tree); }
		}

		static List<Component> Live() {
			var live = new List<Component>();
			foreach (var o in objects) {
				if (o.activeInHierarchy) { live.AddRange(o.components); }
			}
			return live;
		}

		static bool Ready(Component c) {
			return c.enabled && c.gameObject.activeInHierarchy;
		}

		static void Begin(Component c) {
			if (c.started || !Ready(c)) { return; }
			c.started = true;
			Send(c, "Start");
		}

		static void Send(Component c, string message) {
			var method = Find(c.GetType(), message);
			if (method == null) { return; }
			try {
				method.Invoke(c, null);
			} catch (TargetInvocationException e) {
				Errors.Add(e.InnerException);
				Debug.Log(e.InnerException);
			}
		}

		static MethodInfo Find(Type type, string message) {
			if (methods.TryGetValue((type, message), out var found)) { return found; }
			for (var t = type; t != null && found == null; t = t.BaseType) {
				found = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			}
			return methods[(type, message)] = found;
		}
	}
}
