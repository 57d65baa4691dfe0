// Stand-in for Unity's runtime services (Time, Input, PlayerPrefs, Application) and its blank
// placeholders for art, sound, animation and UI: only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1f;

		public static float realtimeSinceStartup { get { return Engine.real_time; } }
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	// Fed by the host; what it sets lasts one frame.
	public static class Input {
		static List<KeyCode> keys = new List<KeyCode>();
		public static Touch[] touches = new Touch[0];

		public static bool GetKeyDown(KeyCode key) {
			return keys.Contains(key);
		}

		public static Touch GetTouch(int index) {
			return touches[index];
		}

		public static void press(KeyCode key) {
			keys.Add(key);
		}

		public static void touch(TouchPhase phase, Vector2 position) {
			touches = new Touch[] { new Touch { phase = phase, position = position } };
		}

		internal static void clear() {
			keys.Clear();
			touches = new Touch[0];
		}
	}

	// Kept in a file, one "key=value" a line, so that progress survives a restart.
	public static class PlayerPrefs {
		static string file;
		static SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static void open(string path) {
			file = path;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path)) {
				int cut = line.LastIndexOf('=');
				if (cut > 0) values[line.Substring(0, cut)] = int.Parse(line.Substring(cut + 1));
			}
		}

		public static IDictionary<string, int> all { get { return values; } }

		public static int GetInt(string key) {
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int default_value) {
			int value;
			return values.TryGetValue(key, out value) ? value : default_value;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
			if (file == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Application {
		public static string loadedLevelName;

		// The scene is replaced at the end of the frame, as in Unity.
		public static void LoadLevel(string name) {
			Engine.pending_level = name;
		}

		// Loads as LoadLevel does; the progress stays 0 until the scene is replaced.
		public static AsyncOperation LoadLevelAsync(string name) {
			LoadLevel(name);
			return new AsyncOperation();
		}

		public static void OpenURL(string url) {
			Engine.log("[url] " + url);
		}

		public static void Quit() {
			Engine.log("[quit]");
			Engine.quit_requested = true;
		}
	}

	public class AsyncOperation {
		public float progress;
	}

	public class AnimationState {
		public string name;
		public float length = 1f;
		public float speed = 1f;
		public float normalizedTime;
		public float time;
	}

	// No animation is drawn: Play records the clip, and a clip the scene did not give is a blank
	// placeholder of one second.
	public class Animation : Behaviour, IEnumerable {
		List<AnimationState> states = new List<AnimationState>();
		public string playing;

		public AnimationState this[string name] {
			get {
				AnimationState state = states.Find(s => s.name == name);
				if (state == null) {
					state = new AnimationState { name = name };
					states.Add(state);
				}
				return state;
			}
		}

		public bool Play(string name) {
			playing = this[name].name;
			return true;
		}

		public IEnumerator GetEnumerator() {
			return states.GetEnumerator();
		}
	}

	public class Texture : Object { }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	// Remembers what plays; nothing is heard.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;

		public void Play() {
			isPlaying = enabled && clip != null;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public class GUITexture : Behaviour {
		public Color color = Color.white;
		public Texture texture;
	}

	public class RectTransform : Component {
		public Vector2 anchoredPosition;
	}

	public class Collider : Component { }

	public class BoxCollider : Collider {
		public bool isTrigger;
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				foreach (GameObject go in Engine.scene_objects()) {
					if (go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				}
				return null;
			}
		}

		// No view is drawn: the screen point is the world point seen straight on.
		public Vector3 WorldToScreenPoint(Vector3 position) {
			return position;
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public float fillAmount = 1f;
		public Color color = Color.white;
		public Sprite sprite;
	}
}

// The scripts name this namespace and use nothing from it.
namespace UnityEngine.Advertisements {
	public static class Advertisement { }
}
