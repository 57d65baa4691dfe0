using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does Unity's part: loads the scenes, runs frames of 1/60 s and hands on the player's taps,
/// keys, swipes and contacts, one typed command a line, and shows the state as text.
/// </summary>
public static class Host {
	public const float frame_time = 1f / 60f;

	public static void Main(string[] args){
		start(args.Length > 0 ? args[0] : "player.prefs");
		string line;
		while (!Engine.quit_requested && (line = Console.ReadLine()) != null) {
			if (line.Trim() == "quit") break;
			string shown = command(line);
			if (shown != "") Engine.log(shown);
		}
	}

	// Opens the saved PlayerPrefs and loads the intro scene.
	public static void start(string prefs_file){
		PlayerPrefs.open(prefs_file);
		Scenes.register();
		Engine.load("bef_menu");
	}

	public static void frames(float seconds){
		for (int i = 0; i < Math.Round(seconds / frame_time) && !Engine.quit_requested; i++) Engine.frame(frame_time);
	}

	// Runs one command and returns what it shows.
	public static string command(string line){
		string[] words = line.Trim().Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		string what = words[0];
		string arg = words.Length > 1 ? words[1] : null;
		float seconds;
		if (what == "wait" && float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) {
			frames(seconds);
			return "";
		}
		if (what == "tap" && words.Length == 3) return tap(arg, words[2]);
		if ((what == "open" || what == "close") && arg != null) {
			GameObject go = Engine.scene_objects().Find(o => o.name == arg);
			if (go == null) return "no object " + arg;
			go.SetActive(what == "open");
			frames(frame_time);
			return "";
		}
		if (what == "key" && arg == "escape") {
			Input.press(KeyCode.Escape);
			frames(frame_time);
			return "";
		}
		if (what == "swipe" && arg != null) return swipe(arg);
		if (what == "hit" && arg != null) return hit(arg);
		if (what == "show") return show(arg);
		if (what == "prefs") {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in PlayerPrefs.all) lines.Add(pair.Key + "=" + pair.Value);
			return string.Join("\n", lines);
		}
		return "commands: wait SECONDS, tap OBJECT METHOD, open OBJECT, close OBJECT, key escape, swipe left|right|up|down, hit TAG-or-NAME, show [NAME], prefs, quit";
	}

	// A button click: calls the public method on the active object's scripts.
	static string tap(string name, string method){
		GameObject go = GameObject.Find(name);
		if (go == null) return "no active object " + name;
		bool found = false;
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) {
			MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
			if (m == null || !mb.enabled) continue;
			found = true;
			try {
				m.Invoke(mb, null);
			} catch (TargetInvocationException e) {
				// As in Unity, a script's exception is reported and the game goes on.
				Engine.errors++;
				Engine.log("[error] " + mb.GetType().Name + "." + method + ": " + e.InnerException.GetType().Name + " " + e.InnerException.Message);
			}
		}
		if (!found) return "no button " + method + " on " + name;
		frames(frame_time);
		return "";
	}

	static string swipe(string direction){
		Vector2 from = new Vector2(500, 500);
		Vector2 by = direction == "left" ? new Vector2(-200, 0) : direction == "right" ? new Vector2(200, 0) : direction == "up" ? new Vector2(0, 200) : direction == "down" ? new Vector2(0, -200) : new Vector2(0, 0);
		if (by.magnitude == 0) return "swipe left|right|up|down";
		Input.touch(TouchPhase.Began, from);
		frames(frame_time);
		Input.touch(TouchPhase.Moved, new Vector2(from.x + by.x, from.y + by.y));
		frames(frame_time);
		Input.touch(TouchPhase.Ended, new Vector2(from.x + by.x, from.y + by.y));
		frames(frame_time);
		return "";
	}

	// The player's trigger meets the collider of the object with that tag or name (or of its first
	// child that has one); as in Unity, a contact of two solid colliders is no trigger.
	static string hit(string tag_or_name){
		GameObject player = GameObject.FindWithTag("Player");
		GameObject target = GameObject.FindWithTag(tag_or_name) ?? GameObject.Find(tag_or_name);
		if (player == null || target == null) return "nothing to hit: " + tag_or_name;
		Collider other = null;
		foreach (GameObject go in Engine.scene_objects()) {
			if (other == null && go.activeInHierarchy && go.GetComponent<Collider>() != null && is_under(go, target)) other = go.GetComponent<Collider>();
		}
		if (other == null) return "no collider on " + tag_or_name;
		BoxCollider own = player.GetComponent<BoxCollider>();
		BoxCollider box = other as BoxCollider;
		if (!own.isTrigger && (box == null || !box.isTrigger)) return "no trigger: both colliders are solid";
		Engine.send(player, "OnTriggerEnter", other);
		frames(frame_time);
		return "";
	}

	static bool is_under(GameObject go, GameObject root){
		for (Transform t = go.transform; t != null; t = t.parent) {
			if (t.gameObject == root) return true;
		}
		return false;
	}

	// The scene's name and each active object (or those whose name holds NAME) with its text, fill,
	// clip playing and animation.
	public static string show(string filter){
		List<string> lines = new List<string> { "scene " + Application.loadedLevelName };
		foreach (GameObject go in Engine.scene_objects()) {
			bool waypoint = go.transform.parent != null && go.transform.parent.name == "waypoints";
			if (filter == null ? !go.activeInHierarchy || waypoint : !go.name.Contains(filter)) continue;
			lines.Add(path(go) + (go.activeInHierarchy ? "" : " (hidden)") + describe(go) + (filter == null || go.transform.localPosition.magnitude == 0 ? "" : " at " + go.transform.localPosition));
		}
		return string.Join("\n", lines);
	}

	static string path(GameObject go){
		return go.transform.parent == null ? go.name : path(go.transform.parent.gameObject) + "/" + go.name;
	}

	static string describe(GameObject go){
		string s = "";
		UnityEngine.UI.Text text = go.GetComponent<UnityEngine.UI.Text>();
		if (text != null) s += " text \"" + text.text + "\"";
		UnityEngine.UI.Image image = go.GetComponent<UnityEngine.UI.Image>();
		if (image != null && image.fillAmount < 1f) s += " fill " + image.fillAmount.ToString("0.00");
		AudioSource audio = go.GetComponent<AudioSource>();
		if (audio != null && audio.isPlaying) s += " playing " + audio.clip.name;
		Animation anim = go.GetComponent<Animation>();
		if (anim != null && anim.playing != null) s += " anim " + anim.playing;
		hoMove mover = go.GetComponent<hoMove>();
		if (mover != null) s += " waypoint " + mover.currentPoint + " speed " + mover.speed;
		return s;
	}
}
