// Stand-in for the Unity engine's player loop: holds the loaded scene, runs the life cycle
// (Awake, Start, Update, OnGUI), Invoke timers and coroutines frame by frame, and loads scenes
// that the host builds. Not part of Unity's API: the host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal class Timer {
			public MonoBehaviour target;
			public string method;
			public float due;
			public int order;
		}

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resume_at;
			public int after_frame;
		}

		// Where the stand-ins report what they are asked (scene loads, URLs, ads, ...).
		public static Action<string> log = Console.WriteLine;
		// The scenes the host can build, by name; names are compared ignoring case.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		public static bool quit_requested;
		public static int errors;

		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<GameObject> to_destroy = new List<GameObject>();
		internal static List<Timer> invokes = new List<Timer>();
		internal static List<Routine> routines = new List<Routine>();
		internal static int invoke_count;
		internal static float game_time, real_time;
		internal static string pending_level;
		static int frame_count;
		static bool loading;

		// Replaces the scene with the one built under that name, then wakes its active objects.
		public static void load(string level) {
			foreach (string known in scenes.Keys) {
				if (string.Equals(known, level, StringComparison.OrdinalIgnoreCase)) {
					log("[scene] " + known);
					foreach (GameObject go in scene_objects()) go.destroyed = true;
					roots.Clear();
					invokes.Clear();
					routines.Clear();
					to_destroy.Clear();
					Application.loadedLevelName = known;
					loading = true;
					scenes[known]();
					loading = false;
					foreach (GameObject go in roots.ToArray()) awake_tree(go);
					return;
				}
			}
			log("[scene] Level '" + level + "' couldn't be loaded");
		}

		// Keeps a host-made object out of the scene, to be instantiated only.
		public static GameObject make_prefab(GameObject go) {
			roots.Remove(go);
			go.scene_root = false;
			return go;
		}

		// Every object of the loaded scene, parents before children.
		public static List<GameObject> scene_objects() {
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject root in roots.ToArray()) add_tree(root.transform, all);
			return all;
		}

		static void add_tree(Transform t, List<GameObject> all) {
			all.Add(t.gameObject);
			for (int i = 0; i < t.childCount; i++) add_tree(t.GetChild(i), all);
		}

		static List<MonoBehaviour> running() {
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in scene_objects()) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.enabled) found.Add(mb);
				}
			}
			return found;
		}

		// Runs one frame of dt unscaled seconds.
		public static void frame(float dt) {
			frame_count++;
			real_time += dt;
			Time.deltaTime = dt * Time.timeScale;
			game_time += Time.deltaTime;
			foreach (MonoBehaviour mb in running()) start(mb);
			// A script enabled by another's Start gets its own Start before its first Update.
			foreach (MonoBehaviour mb in running()) {
				if (!mb.gameObject.activeInHierarchy || !mb.enabled) continue;
				start(mb);
				run(mb, "Update");
			}
			invokes.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.order.CompareTo(b.order));
			foreach (Timer t in invokes.ToArray()) {
				if (t.due > game_time) break;
				invokes.Remove(t);
				if (!t.target.destroyed && !t.target.gameObject.destroyed) run(t.target, t.method);
			}
			foreach (Routine r in routines.ToArray()) {
				if (routines.Contains(r) && r.after_frame < frame_count && r.resume_at <= game_time) step(r);
			}
			foreach (MonoBehaviour mb in running()) run(mb, "OnGUI");
			Input.clear();
			foreach (GameObject go in to_destroy) destroy_tree(go);
			to_destroy.Clear();
			if (pending_level != null) {
				string level = pending_level;
				pending_level = null;
				load(level);
			}
		}

		static void start(MonoBehaviour mb) {
			if (mb.started) return;
			mb.started = true;
			run(mb, "Start");
		}

		static void destroy_tree(GameObject go) {
			foreach (GameObject part in tree(go)) part.destroyed = true;
			stop_coroutines(go);
			invokes.RemoveAll(t => t.target.gameObject.destroyed);
			if (go.transform.parent != null) go.transform.parent = null;
			roots.Remove(go);
			go.scene_root = false;
		}

		static List<GameObject> tree(GameObject go) {
			List<GameObject> all = new List<GameObject>();
			add_tree(go.transform, all);
			return all;
		}

		internal static void awake_tree(GameObject go) {
			if (loading || !go.in_scene) return;
			foreach (GameObject part in tree(go)) {
				if (!part.activeInHierarchy) continue;
				foreach (Component c in part.components.ToArray()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.awoken) {
						mb.awoken = true;
						run(mb, "Awake");
					}
				}
			}
		}

		internal static void stop_coroutines(GameObject go) {
			List<GameObject> parts = tree(go);
			routines.RemoveAll(r => parts.Contains(r.owner.gameObject));
		}

		internal static void step(Routine r) {
			bool more;
			try {
				more = r.body.MoveNext();
			} catch (Exception e) {
				errors++;
				log("[error] " + r.owner.GetType().Name + " coroutine: " + e.Message);
				more = false;
			}
			if (!more) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.after_frame = frame_count;
			r.resume_at = game_time + (wait == null ? 0f : wait.seconds);
		}

		// As in Unity, a script's exception is reported and the frame goes on.
		static void run(MonoBehaviour mb, string method_name, params object[] args) {
			try {
				call(mb, method_name, args);
			} catch (Exception e) {
				errors++;
				log("[error] " + mb.GetType().Name + "." + method_name + ": " + e.GetType().Name + " " + e.Message);
			}
		}

		// Calls a method by name and argument types, any visibility; null when the type has none.
		internal static object call(object target, string method_name, params object[] args) {
			for (Type t = target.GetType(); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod(method_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.GetTypeArray(args), null);
				if (m != null) {
					try {
						return m.Invoke(target, args);
					} catch (TargetInvocationException e) {
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
				}
			}
			return null;
		}

		// Hands a message with one argument (OnTriggerEnter, OnApplicationFocus) to an object's scripts.
		public static void send(GameObject go, string message, object argument) {
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.enabled && go.activeInHierarchy) run(mb, message, argument);
			}
		}
	}
}
