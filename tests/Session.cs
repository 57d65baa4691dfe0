using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a fresh process would, with empty PlayerPrefs, and plays it through the
/// host's commands.
/// </summary>
public class Session {
	public StringBuilder printed = new StringBuilder();

	public Session(){
		menu_initializer.ist_time = true;
		handle_intro_and_play.ist_time = true;
		set_forward_if_crossed_by_player.vehicle_crossed = 0;
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		Engine.quit_requested = false;
		Engine.errors = 0;
		Engine.log = line => printed.AppendLine(line);
		string prefs = Path.GetTempFileName();
		Host.start(prefs);
	}

	public string run(params string[] commands){
		string shown = "";
		foreach (string command in commands) {
			shown = Host.command(command);
			Assert.False(shown.StartsWith("no") || shown.StartsWith("commands:"), command + ": " + shown);
		}
		Assert.Equal(0, Engine.errors);
		return shown;
	}

	public GameObject find(string name){
		return Engine.scene_objects().Find(go => go.name == name);
	}

	public bool shown(string name){
		return find(name).activeInHierarchy;
	}

	public string text(string name){
		return find(name).GetComponent<UnityEngine.UI.Text>().text;
	}

	public T script<T>(string name) where T : class {
		return find(name).GetComponent<T>();
	}

	// From the intro to bike selection.
	public void to_bike_selection(){
		run("wait 7", "tap start_bg move_to_next");
	}

	// Into a level's gameplay, with the tutorials already seen unless asked for.
	public void to_level(int level, bool tutorials = false, int bike = 1){
		if (!tutorials) {
			PlayerPrefs.SetInt("play_help_boost_motion", 1);
			PlayerPrefs.SetInt("play_help_slow_motion", 1);
		}
		PlayerPrefs.SetInt("level_" + level, 1);
		to_bike_selection();
		for (int i = 1; i < bike; i++) run("tap model_selection_bg next_bike", "wait 1");
		run("tap model_selection_bg next");
		for (int i = 1; i < level; i++) run("tap level_selection_bg next_level", "wait 0.5");
		run("tap level_selection_bg play", "wait 8.1");
		Assert.Equal("Level_" + level, Application.loadedLevelName);
	}

	// Past the intro and the countdown, to the play screen.
	public void to_play(int level = 1, bool tutorials = false, int bike = 1){
		to_level(level, tutorials, bike);
		run("wait 6.4");
		Assert.True(shown("game_play"));
		run("wait 8.2");
		Assert.True(shown("play_mode"));
	}
}
