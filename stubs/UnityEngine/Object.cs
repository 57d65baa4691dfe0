// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour): only the members the game's scripts call, doing their plain work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string object_name;
		internal bool destroyed;

		public virtual string name { get { return object_name; } set { object_name = value; } }

		// "if (obj)" is false for null or destroyed objects, as in Unity.
		public static implicit operator bool(Object obj) {
			return obj != null && !obj.destroyed;
		}

		// Removes a GameObject from the scene at the end of the frame.
		public static void Destroy(Object obj) {
			// Anything but a GameObject is ignored here, while Unity's Destroy also removes a
			// single component.
			if (obj is GameObject) Engine.to_destroy.Add((GameObject)obj);
		}

		// Clones a GameObject with its children and components; references inside the cloned tree
		// point at the clones.
		public static T Instantiate<T>(T original) where T : Object {
			// A component passed in gives a null source and a throw below; Unity clones its object
			// and returns the matching component.
			GameObject source = original as GameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = clone_tree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Transform || !(pair.Key is Component)) continue;
				for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
					// Every instance field is copied, private ones included, and non-Object
					// references are shared. Unity copies only serialized fields, deep-copying
					// lists and arrays, and leaves the rest at their initial values.
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						f.SetValue(pair.Value, remap(f.GetValue(pair.Key), map));
					}
				}
				if (pair.Key is Behaviour) ((Behaviour)pair.Value).enabled = ((Behaviour)pair.Key).enabled;
			}
			Engine.awake_tree(copy);
			return copy as T;
		}

		static GameObject clone_tree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active_self = source.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component made = (Component)Activator.CreateInstance(c.GetType());
				made.gameObject = copy;
				copy.components.Add(made);
				map[c] = made;
			}
			for (int i = 0; i < source.transform.childCount; i++) {
				clone_tree(source.transform.GetChild(i).gameObject, copy.transform, map);
			}
			return copy;
		}

		static object remap(object value, Dictionary<Object, Object> map) {
			Object found;
			if (value is Object && map.TryGetValue((Object)value, out found)) return found;
			Array array = value as Array;
			if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) {
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		public override string ToString() {
			return name;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool active_self = true;
		internal bool scene_root;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			scene_root = true;
			Engine.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active_self; } }

		public bool activeInHierarchy {
			get { return active_self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// The object is part of the loaded scene (not a prefab, not destroyed).
		internal bool in_scene {
			get {
				Transform root = transform;
				while (root.parent != null) root = root.parent;
				return root.gameObject.scene_root && !destroyed;
			}
		}

		public void SetActive(bool value) {
			if (active_self == value) return;
			active_self = value;
			if (value) Engine.awake_tree(this);
			else Engine.stop_coroutines(this);
		}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) {
				if (c is T) return c as T;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : class {
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T) found.Add(c as T);
			}
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component, new() {
			T made = new T();
			made.gameObject = this;
			components.Add(made);
			Engine.awake_tree(this);
			return made;
		}

		public static GameObject Find(string path) {
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject go in Engine.scene_objects()) {
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				int i = parts.Length - 2;
				while (i >= 0 && t.parent != null && t.parent.name == parts[i]) {
					t = t.parent;
					i--;
				}
				if (i < 0 && (!path.StartsWith("/") || t.parent == null)) return go;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag) {
			foreach (GameObject go in Engine.scene_objects()) {
				// An undefined tag gives null here; Unity throws.
				if (go.tag == tag && go.activeInHierarchy) return go;
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		Transform parent_transform;
		List<Transform> children = new List<Transform>();
		Vector3 local_position;
		Vector3 local_euler_angles;

		public Vector3 localPosition { get { return local_position; } set { local_position = value; } }

		public Vector3 position {
			// Parent rotation and scale are ignored, and eulerAngles and Rotate below add angles
			// per axis; Unity composes full transforms and quaternions.
			get { return parent_transform == null ? local_position : parent_transform.position + local_position; }
			set { local_position = parent_transform == null ? value : value - parent_transform.position; }
		}

		public Vector3 localEulerAngles { get { return normalized(local_euler_angles); } set { local_euler_angles = value; } }

		public Vector3 eulerAngles {
			get { return normalized(parent_transform == null ? local_euler_angles : parent_transform.eulerAngles + local_euler_angles); }
			set { local_euler_angles = parent_transform == null ? value : value - parent_transform.eulerAngles; }
		}

		static Vector3 normalized(Vector3 v) {
			return new Vector3(Mathf.Repeat(v.x, 360f), Mathf.Repeat(v.y, 360f), Mathf.Repeat(v.z, 360f));
		}

		public Transform parent {
			get { return parent_transform; }
			set {
				if (parent_transform != null) parent_transform.children.Remove(this);
				else if (gameObject.scene_root) {
					Engine.roots.Remove(gameObject);
					gameObject.scene_root = false;
				}
				// The local position is kept, so the world position jumps; Unity's parent setter
				// keeps the world position instead.
				parent_transform = value;
				if (value != null) value.children.Add(this);
				else {
					Engine.roots.Add(gameObject);
					gameObject.scene_root = true;
				}
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) {
			return children[index];
		}

		// Looks down the "a/b" path among the children, active or not; null when absent.
		public Transform FindChild(string path) {
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public void Rotate(float x, float y, float z) {
			local_euler_angles = local_euler_angles + new Vector3(x, y, z);
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// Setting this calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public void Invoke(string method_name, float time) {
			Engine.invokes.Add(new Engine.Timer { target = this, method = method_name, due = Engine.game_time + time, order = Engine.invoke_count++ });
		}

		public void CancelInvoke(string method_name) {
			Engine.invokes.RemoveAll(t => t.target == this && t.method == method_name);
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.Routine r = new Engine.Routine { owner = this, body = routine };
			Engine.routines.Add(r);
			Engine.step(r);
		}

		public void StartCoroutine(string method_name) {
			StartCoroutine((IEnumerator)Engine.call(this, method_name));
		}

		public static void print(object message) {
			// Unity's log, not the screen: standard error.
			Console.Error.WriteLine("[print] " + message);
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
