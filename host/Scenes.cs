/*
 * Fills Engine.scenes with a builder for each scene: "bef_menu", "menu" and "Level_1" to
 * "Level_3". Each builder creates the scene's objects from nothing and fills the scripts' fields
 * with the objects, texts, clips and numbers it has just made. The small helpers (make, text,
 * image, objects, blanks, animation, audio, pickup) do the creating, so an object's name, parent,
 * tag and active flag are set in one call. Host.start calls register before
 * Engine.load("bef_menu"), so the table is filled before the first scene is asked for. Host's
 * commands find objects by the names and tags given here, so renaming one changes what a command
 * must type.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes from code, as the Unity editor's scene files would: the objects, the
/// scripts with their inspector values and references, and blank placeholders for art.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Number of Level_N scenes. It also sizes the level selection's background textures, level
	/// titles and objectives and total_level, so raising it to 4 registers Level_4 and makes one
	/// more of each.
	/// </summary>
	public const int level_count = 3;

	/// <summary>
	/// Clearing first means a second call replaces the table rather than adding to it; a builder
	/// under an existing key is overwritten.
	/// </summary>
	public static void register(){
		Engine.scenes.Clear();
		Engine.scenes["bef_menu"] = bef_menu;
		Engine.scenes["menu"] = menu;
		for (int i = 1; i <= level_count; i++) {
			// The copy is needed because lambdas capture variables, and a for loop's i is one
			// variable shared by all passes. Without it every Level_ builder would read i after
			// the loop, 4, and build level 4. With it, "Level_2" calls level_scene(2).
			int level = i;
			Engine.scenes["Level_" + level] = () => level_scene(level);
		}
	}

	/// <summary>
	/// Creates the object, then parents it, tags it and sets its active flag, in that order. An
	/// object made under an inactive parent is left out of Host.show's unfiltered list even when
	/// active is true, because Host checks activeInHierarchy.
	/// </summary>
	static GameObject make(string name, GameObject parent = null, bool active = true, string tag = null){
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		go.SetActive(active);
		return go;
	}

	static Text text(string name, GameObject parent, string value = "", bool active = true){
		Text t = make(name, parent, active).AddComponent<Text>();
		t.text = value;
		return t;
	}

	static Image image(string name, GameObject parent, bool active = true){
		return make(name, parent, active).AddComponent<Image>();
	}

	/// <summary>
	/// Names count from 1: objects("level_title_", 3, ...) makes level_title_1, level_title_2 and
	/// level_title_3, all under parent and all with the same active flag.
	/// </summary>
	static GameObject[] objects(string prefix, int count, GameObject parent, bool active){
		GameObject[] made = new GameObject[count];
		for (int i = 0; i < count; i++) made[i] = make(prefix + (i + 1), parent, active);
		return made;
	}

	/// <summary>
	/// Makes count fresh assets of type T that carry only a name, numbered from 1 as in objects;
	/// blanks&lt;Texture&gt;("bike_texture_", 5) gives bike_texture_1 to bike_texture_5.
	/// </summary>
	static T[] blanks<T>(string prefix, int count) where T : Object, new(){
		T[] made = new T[count];
		for (int i = 0; i < count; i++) made[i] = new T { name = prefix + (i + 1) };
		return made;
	}

	static AudioClip clip(string name){
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Takes clip names and lengths in turn. Each even position must be a string and the next a
	/// float written as 2f, not 2, because the (float) unboxing of a boxed int or double throws
	/// InvalidCastException. An odd count reads past the array. Example: animation(bike, "ride_1",
	/// 4f, "ride_2", 4f) sets two states of 4 seconds each.
	/// </summary>
	static Animation animation(GameObject go, params object[] clips_and_lengths){
		Animation anim = go.AddComponent<Animation>();
		for (int i = 0; i < clips_and_lengths.Length; i += 2) anim[(string)clips_and_lengths[i]].length = (float)clips_and_lengths[i + 1];
		return anim;
	}

	/// <summary>
	/// A null clip leaves the source with no clip; Host.show reports a source only while it plays,
	/// and then by audio.clip.name.
	/// </summary>
	static AudioSource audio(GameObject go, AudioClip playing = null){
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = playing;
		return source;
	}

	// A bike model: "heavy" with its animation, and the bike and rider meshes under it.
	static GameObject bike_model(string name, GameObject parent, params object[] clips_and_lengths){
		// The model object carries the animation itself, and its two mesh children are always
		// named bike_crb and biker-v3. level_scene looks those names up with FindChild, so they
		// must not change.
		GameObject model = make(name, parent);
		animation(model, clips_and_lengths);
		make("bike_crb", model).AddComponent<Renderer>();
		make("biker-v3", model).AddComponent<Renderer>();
		return model;
	}

	static void bef_menu(){
		GameObject canvas = make("intro_canvas");
		DescriptionTextType title = make("title", canvas).AddComponent<DescriptionTextType>();
		// The Text that receives the title sits on the same object as the DescriptionTextType that
		// refers to it.
		title.AllTextRefugee = title.gameObject.AddComponent<Text>();
		title.allMessages = new string[] { "GAME TITLE" };
		title.letterPause = 0.08f;
		title.start_After = 1f;

		play_sounds intro_sounds = make("intro_sounds").AddComponent<play_sounds>();
		audio(intro_sounds.gameObject);
		// Four timers for the four clips on the next line, listed in the same order.
		intro_sounds.invoke_timers = new float[] { 0.2f, 0.8f, 1f, 3f };
		intro_sounds.clips_to_play = new AudioClip[] { clip("title"), clip("logo"), clip("typing"), clip("title_shine_line") };

		GameObject shine = make("title_shine", canvas);
		// The RectTransform is added here with its starting x of -75, before shine_movement gets
		// its step of 400.
		shine.AddComponent<RectTransform>().anchoredPosition = new Vector2(-75, 0);
		shine.AddComponent<shine_movement>().move_step = 400;

		Image intro_circle = image("loading_circle", canvas);
		intro_circle.gameObject.AddComponent<LoadingCircle>().circularSilder = intro_circle;
		make("prevent_sleep").AddComponent<Prevent_sleep>();
		GameObject logo = make("logo", canvas);
		rotate spin = logo.AddComponent<rotate>();
		spin.rotate_this = logo;
		spin.y = 90;
		make("load_menu").AddComponent<load_menu>().timer = 6f;
	}

	/// <summary>
	/// Screen roots are mostly made inactive and linked through the scripts' prev_ and next_
	/// fields. start_bg's next is model_selection_bg, whose next is level_selection_bg. Each of
	/// those two points back through prev_bg.
	/// </summary>
	static void menu(){
		GameObject menu_obj = make("menu");
		menu_initializer init = menu_obj.AddComponent<menu_initializer>();
		GameObject music = make("music");
		audio(music, clip("menu_music"));

		// Start screen.
		GameObject start_bg = make("start_bg", null, false);
		start_bg.AddComponent<GUITexture>();
		menu_start start = start_bg.AddComponent<menu_start>();
		GameObject start_cat = make("start_cat", null, false);
		GameObject settings_panel = make("settings_panel", start_cat);
		animation(settings_panel, "settings_pallet", 0.5f);
		start.Start_bg = start_bg;
		start.Start_cat = start_cat;
		start.settings_panel = settings_panel;
		start.music_on = make("music_on", settings_panel);
		start.music_off = make("music_off", settings_panel);
		start.sound_on = make("sound_on", settings_panel);
		start.sound_off = make("sound_off", settings_panel);
		start.music_obj = music;
		// quit_bg and quit_cat are root objects, made inactive and given to menu_start as its
		// prev_ screen.
		start.prev_bg = make("quit_bg", null, false);
		start.prev_cat = make("quit_cat", null, false);
		start.bikes = new GameObject[2];
		// Two display bikes. Each has its own two ride animations of 4 s, an engine clip, bike and
		// rider renderers and ten textures of each kind.
		for (int i = 0; i < start.bikes.Length; i++) {
			GameObject bike = make("display_bike_" + (i + 1), null, false);
			animation(bike, "ride_1", 4f, "ride_2", 4f);
			audio(bike, clip("bike_engine"));
			set_texture_of_bike_and_deactive_when_anim_complete display = bike.AddComponent<set_texture_of_bike_and_deactive_when_anim_complete>();
			// Only the first display bike has player_is_heavy set.
			display.player_is_heavy = i == 0;
			display.bike = make("bike_crb", bike);
			display.bike.AddComponent<Renderer>();
			display.biker = make("biker-v3", bike);
			display.biker.AddComponent<Renderer>();
			display.bike_texture = blanks<Texture>("bike_texture_", 10);
			display.biker_texture = blanks<Texture>("biker_texture_", 10);
			// Invoke times step by 2 s: 3 s for display_bike_1 and 5 s for display_bike_2.
			display.invoke_time = 3f + 2f * i;
			display.anim_names = new string[] { "ride_1", "ride_2" };
			display.Start_bg = start_bg;
			start.bikes[i] = bike;
		}

		// Daily prize wheel.
		GameObject daily = make("daily_deals", null, false);
		daily_deal_handler deals = daily.AddComponent<daily_deal_handler>();
		start.daily_deals_cat = daily;
		deals.prev_cat = start_bg;
		deals.no_more_daily_deals = make("no_more_deals", daily, false);
		deals.shine = make("wheel_shine", daily);
		deals.chances_remm = text("chances", daily);
		GameObject wheel = make("wheel", daily);
		deals.wheel = wheel;
		audio(wheel);
		rotate_wheel spin = wheel.AddComponent<rotate_wheel>();
		spin.transparent_image = make("wheel_cover", daily, false);
		// Eight prizes. The tick script's segment count below is read from this array's length, so
		// adding a prize keeps the two equal.
		spin.prizes = new int[] { 100, 500, 1000, 250, 2000, 50, 5000, 750 };
		spin.prize_text = text("prize", daily);
		spin.slow_down = 1.5f;
		play_tik_tik ticks = wheel.AddComponent<play_tik_tik>();
		ticks.tik = clip("tik");
		ticks.segments = spin.prizes.Length;

		// Bike selection.
		GameObject model_bg = make("model_selection_bg", null, false);
		model_selection models = model_bg.AddComponent<model_selection>();
		GameObject model_cat = make("model_selection_cat", null, false);
		start.next_bg = model_bg;
		models.Model_selection_bg = model_bg;
		models.Model_selection_cat = model_cat;
		models.prev_bg = start_bg;
		models.score = text("cash", model_cat);
		// Five selectable bikes, each with slide animations of 0.5 s and a heavy_menu model with a
		// 2 s "start" clip. The bike textures, rider textures and panel sprites below are also
		// made five each, numbered 1 to 5.
		models.bikes = new GameObject[5];
		for (int i = 0; i < models.bikes.Length; i++) {
			GameObject bike = make("bike_" + (i + 1), null, false);
			animation(bike, "move_right_to_center", 0.5f, "move_center_to_left", 0.5f);
			audio(bike, clip("bike_engine"));
			bike_model("heavy_menu", bike, "start", 2f);
			models.bikes[i] = bike;
		}
		models.bikes_texture = blanks<Texture>("bike_texture_", 5);
		models.biker_texture = blanks<Texture>("biker_texture_", 5);
		models.bike_panel = make("bike_panel", model_cat);
		image("Image", models.bike_panel);
		models.bikes_panel_sprites = blanks<Sprite>("bike_panel_", 5);
		models.next_bike_btn = make("next_bike_btn", model_cat);
		models.prev_bike_btn = make("prev_bike_btn", model_cat);
		models.play_btn = make("play_btn", model_cat);
		models.lock_panel = make("bike_lock", model_cat, false);
		models.purchase_txt = text("price", models.lock_panel);
		models.message = text("message", model_cat);
		models.inap_dia = make("inap_dia", model_cat, false);
		models.inap_btn = make("inap_btn", model_cat, false);
		models.storeWatchVidePanel = make("store_watch_video", model_cat, false);
		models.Loadingtext = text("store_video_text", models.storeWatchVidePanel);

		// Level selection.
		GameObject level_bg = make("level_selection_bg", null, false);
		level_bg.AddComponent<GUITexture>();
		level_screen_fade_inout fade = level_bg.AddComponent<level_screen_fade_inout>();
		fade.change = 2f;
		// One background texture per level, level_bg_1 to level_bg_3 while level_count is 3.
		fade.sp = blanks<Texture>("level_bg_", level_count);
		level_selection levels = level_bg.AddComponent<level_selection>();
		models.next_bg = level_bg;
		levels.prev_bg = model_bg;
		levels.total_level = level_count;
		GameObject level_cat = make("level_selection_cat", null, false);
		levels.level_selection_cat = level_cat;
		levels.next_level_btn = make("next_level_btn", level_cat);
		levels.prev_level_btn = make("prev_level_btn", level_cat);
		levels.lock_panel = make("level_lock", level_cat, false);
		levels.tap_to_continue = image("tap_to_continue", level_cat).gameObject;
		levels.tap_to_continue.AddComponent<play_bth_heartbeat>().change = 1.5f;
		// level_title_N and level_objective_N objects, one per level, all inactive.
		levels.lev_num = objects("level_title_", level_count, level_cat, false);
		levels.objective = objects("level_objective_", level_count, level_cat, false);
		GameObject loading = make("loading", null, false);
		levels.loading_cat = loading;
		levels.loading_percent = text("loading_percent", loading);
		Image circle = image("loading_circle", loading);
		circle.gameObject.AddComponent<LoadingCircle>().circularSilder = circle;

		// Watch-video and in-app panels.
		init.start_bg = start_bg;
		init.model_selection_bg = model_bg;
		init.level_selection_bg = level_bg;
		init.WatchVideoPanel = make("watch_video_panel", null, false);
		init.Loadingtext = text("watch_video_text", init.WatchVideoPanel);
		// This is the same inactive no_more_deals object made for the prize wheel, so
		// menu_initializer and daily_deal_handler hold one shared object.
		init.DailDealPanel = deals.no_more_daily_deals;
		GameObject inap = make("inap_window", null, false);
		inap_purchase purchase = inap.AddComponent<inap_purchase>();
		purchase.prev_cat = model_cat;
		purchase.inap_canvas_cat = make("inap_cat", null, false);
		init.InAppWindow = inap;
	}

	// The track: a loop of two straights joined by two half circles, 100 waypoints in all.
	static Transform[] track_points(GameObject waypoints){
		// Fixed at 100 points with 50 to each half lap; level_scene indexes this array up to
		// points[90].
		Transform[] points = new Transform[100];
		Vector3 at = Vector3.zero;
		float heading = 0f;
		for (int i = 0; i < points.Length; i++) {
			points[i] = make("Waypoint", waypoints).transform;
			points[i].position = at;
			// Each half is 50 points: 38 straight steps, then 12 steps that each turn 15°, 180° in
			// all. Over 100 points that makes 360°, and the step headings cancel in opposite pairs
			// (0 with 180, 15 with 195 and so on). So the step after point 99 lands back on point
			// 0, and the loop closes.
			int part = i % 50;
			// Heading grows before the step is taken, so point 38 (and 88) still ends a straight
			// and the turn's first step already runs at 15°. Heading stays in degrees, reaching
			// 180 at point 49 and 360 at point 99.
			if (part >= 38) heading += 15f;
			float radians = heading / Mathf.Rad2Deg;
			// A heading of 0 moves 20 units along +z, and one of 90 moves 20 along +x. Each point
			// is placed before its step, so points[0] sits at the origin and points[1] at (0, 0,
			// 20).
			at = at + new Vector3((float)System.Math.Sin(radians), 0f, (float)System.Math.Cos(radians)) * 20f;
		}
		return points;
	}

	// A pickup: the object that disappears, with its trigger as a child.
	static GameObject pickup(string name, string tag, GameObject parent = null, Transform at = null, bool active = true){
		// The root gets the position and the active flag, while the child named name + "_trigger"
		// carries the tag and the BoxCollider. A search by tag finds the child, and a search by
		// name finds the root. Host.hit accepts either, since is_under counts the object itself.
		GameObject root = make(name, parent, active);
		make(name + "_trigger", root, true, tag).AddComponent<BoxCollider>();
		// One unit above the waypoint. Without at, the pickup stays at the origin, as the prefab
		// pickups below do.
		if (at != null) root.transform.position = at.position + new Vector3(0f, 1f, 0f);
		return root;
	}

	static void level_scene(int level){
		// Any stored Health other than 10 or 8 falls back to 6, and a missing key reads as 6. A
		// stored 7 therefore gives 6 health pips.
		int health = PlayerPrefs.GetInt("Health", 6) == 10 ? 10 : (PlayerPrefs.GetInt("Health", 6) == 8 ? 8 : 6);
		GameObject switcher = make("intro_play_switch");
		handle_intro_and_play intro_and_play = switcher.AddComponent<handle_intro_and_play>();

		// The track with its waypoints, hurdles and fixed pickups.
		GameObject track = make("track", null, false);
		// The parent must be named "waypoints": Host.show leaves out this parent's 100 children
		// when it lists with no filter.
		GameObject waypoints = make("waypoints", track);
		Transform[] points = track_points(waypoints);
		GameObject lap_cube = make("lap_complete_cube", track);
		lap_cube.transform.position = points[0].position;
		GameObject petrol_edges = make("petrol_edges", track);
		petrol_edges.AddComponent<Renderer>();
		petrol_edges.AddComponent<heartbeat_petrolground_edges>().change = 0.02f;
		GameObject finish_lane = make("finish_lane", track);
		GameObject continue_lane = make("continue_lane", track);
		pickup("boost", "Boost", track, points[12]);
		pickup("slow_motion", "Slow_motion", track, points[30]);
		// points[55] is on the second straight, 5 steps after the first turn ends.
		pickup("shield", "Shield", track, points[55]);
		pickup("health_pack", "Health_pack", track, points[75]);
		GameObject track_over = make("track_over", track, false);
		// The revive pickup starts inactive on points[88], where the second turn begins.
		GameObject revive_on_track = pickup("revive_on_track", "Revive", track, points[88], false);
		GameObject[] ambulances = new GameObject[6];
		GameObject[] cones = new GameObject[6];
		// Six groups of six consecutive waypoints, starting every 8 points. Group i covers points
		// 36+8i to 41+8i, so group 0 is 36 to 41 and group 5 is 76 to 81.
		GameObject[][] hurdle_points = new GameObject[6][];
		for (int i = 0; i < hurdle_points.Length; i++) {
			hurdle_points[i] = new GameObject[6];
			for (int j = 0; j < hurdle_points[i].Length; j++) hurdle_points[i][j] = points[36 + 8 * i + j].gameObject;
			ambulances[i] = make("ambulance_" + (i + 1), track, false);
			ambulances[i].transform.position = hurdle_points[i][0].transform.position;
			// Each ambulance's body child is tagged Static_hurdle and has a solid BoxCollider.
			// Host.hit can reach it only because the player's own collider is a trigger.
			make("ambulance_body", ambulances[i], true, "Static_hurdle").AddComponent<BoxCollider>();
			cones[i] = make("cones_" + (i + 1), track, false);
		}

		// The intro: level 1 shows the camera sequence, the others fade to black.
		GameObject intro = make("intro", null, false);
		// Level 1 gets an intro bike with a 3 s "start" clip, a 1.5 s "boom_boom" clip and its own
		// camera. The other levels get a transparent black image. Both routes hold the
		// intro_play_switch object.
		if (level == 1) {
			GameObject intro_bike = make("intro_bike", intro);
			animation(intro_bike, "start", 3f, "boom_boom", 1.5f);
			player_intro_anim intro_anim = intro_bike.AddComponent<player_intro_anim>();
			intro_anim.level_1_intro = true;
			intro_anim.anim_obj = intro_bike;
			intro_anim.cam_follow = make("intro_cam", intro);
			intro_anim.intro_gameplay_switcher_obj = switcher;
		} else {
			Image black = image("intro_fade", intro);
			black.color = new Color(0, 0, 0, 0);
			fadin fade = black.gameObject.AddComponent<fadin>();
			fade.change = 0.5f;
			fade.intro_level_switch_obj = switcher;
		}

		// game_play starts inactive, like track and intro, and handle_intro_and_play holds all
		// three.
		GameObject game_play = make("game_play", null, false);
		intro_and_play.track = track;
		intro_and_play.intro = intro;
		intro_and_play.game_play = game_play;

		// The in-play canvas, ahead of the player so its Start runs first.
		GameObject canvas = make("canvas", game_play);
		handle_canvas_while_playing panels = make("handle_canvas", canvas).AddComponent<handle_canvas_while_playing>();
		GameObject play_mode = make("play_mode", canvas);
		panels.play_mode = play_mode;
		Text lap_text = text("lap", play_mode, "1");
		Text stars_got = text("stars_got", play_mode, "0");
		Text check_points_got = text("check_points_got", play_mode, "0");
		Image fuel_bar = image("fuel_bar", play_mode);
		GameObject health_bar = make("health_bar", play_mode, true, "Health");
		deaactive_health_patch pips = health_bar.AddComponent<deaactive_health_patch>();
		// One pip object per point of health, so 6, 8 or 10 under health_bar, which is tagged
		// Health.
		pips.patches = objects("health_pip_", health, health_bar, true);
		pips.particles = make("health_particles", health_bar, false);
		pips.particles.AddComponent<RectTransform>().anchoredPosition = new Vector2(0, -46);
		pips.move_particles_along_y = 10f;
		GameObject boost_pallet = make("boost_pallet", play_mode);
		GameObject slow_down_pallet = make("slow_down_pallet", play_mode);
		panels.pause_mode = make("pause_mode", canvas);
		panels.score_pause = text("score_pause", panels.pause_mode);
		panels.veh_crossed_pause = text("veh_crossed_pause", panels.pause_mode);
		GameObject pause_anim = make("pause_anim", panels.pause_mode);
		animation(pause_anim, "pause_pulse", 1f);
		pause_anim.AddComponent<play_anim_while_paused>();
		panels.death_mode = make("death_mode", canvas);
		panels.score_death = text("score_death", panels.death_mode);
		panels.veh_crossed_death = text("veh_crossed_death", panels.death_mode);
		GameObject complete = make("level_complete_mode", canvas);
		panels.level_complete_mode = complete;
		panels.level_complete_texture = make("level_complete_texture", complete, false);
		panels.level_fail_texture = make("level_fail_texture", complete, false);
		panels.next_level_btn = make("next_level_btn", complete, false);
		panels.Star_obj_complete = make("star_obj_complete", complete, false);
		panels.Star_obj_failed = make("star_obj_failed", complete, false);
		panels.chkpoint_obj_complete = make("chkpoint_obj_complete", complete, false);
		panels.chkpoint_obj_failed = make("chkpoint_obj_failed", complete, false);
		panels.score_lev_complete = text("score_lev_complete", complete);
		panels.veh_crossed_lev_complete = text("veh_crossed_lev_complete", complete);
		panels.Revive_pallet = make("revive_pallet", canvas, false);
		panels.death_message = text("death_message", panels.Revive_pallet);
		panels.revive_chances = text("revive_chances", panels.Revive_pallet);
		panels.Revive_bar = image("revive_bar", panels.Revive_pallet);
		panels.Revive_inap_pallet = make("revive_inap_pallet", canvas, false);
		panels.loading_video_text = text("loading_video_text", panels.Revive_inap_pallet);

		lev_2_canvas countdown = make("countdown", canvas).AddComponent<lev_2_canvas>();
		// Four countdown objects, 3, 2, 1 and go, in that order, all inactive under the countdown
		// object.
		countdown.three_two_one = new GameObject[] { make("count_3", countdown.gameObject, false), make("count_2", countdown.gameObject, false), make("count_1", countdown.gameObject, false), make("count_go", countdown.gameObject, false) };

		help_boost_slowdown help = make("help", canvas).AddComponent<help_boost_slowdown>();
		help.play_cat = play_mode;
		help.help_cat_main = make("help_main", canvas, false);
		help.help_nested_cats = new GameObject[] { make("help_boost", help.help_cat_main, false), make("help_slow_motion", help.help_cat_main, false) };
		// The help script and the player's swipe script both get a swape_distt of 50.
		help.swape_distt = 50;
		help.boost_pallet = boost_pallet;
		help.slow_down_pallet = slow_down_pallet;

		GameObject fuel_from_canvas = make("fuel_from_canvas", canvas, false);
		animation(fuel_from_canvas, "fueling", 1f);
		GameObject shield_icon = make("shield_icon", canvas, false);
		GameObject stunt_score = make("stunt_score", canvas, false);
		text("stunt_score_text", stunt_score, "+50");
		GameObject objective_done = make("objective_done", canvas, false);
		Text objective_text = text("objective_text", objective_done);
		GameObject star_particles = make("star_particles", canvas, false);
		image("hit_flash", canvas).gameObject.AddComponent<panel_color>();
		GameObject speed_strip = make("speed_strip", canvas);
		speed_strip.AddComponent<RectTransform>();
		set_strip_of_speed strip = speed_strip.AddComponent<set_strip_of_speed>();
		Image fade_out = image("fade_out", canvas);
		// fade_out starts fully opaque black, unlike the later levels' transparent intro_fade.
		fade_out.color = new Color(0, 0, 0, 1);
		fade_out.gameObject.AddComponent<fadout>().change = 1f;

		// Sound objects.
		GameObject sound = make("Sound", game_play, true, "Sound");
		GameObject death_sound = make("death_sound", game_play);
		// Both sound objects get an AudioSource and the same three clip sets of ten, two and five.
		// Only Sound is tagged.
		foreach (GameObject go in new GameObject[] { sound, death_sound }) {
			audio(go);
			sounds clips = go.AddComponent<sounds>();
			clips.something_got_commentry = blanks<AudioClip>("got_commentry_", 10);
			clips.player_action_sound = blanks<AudioClip>("player_action_", 2);
			clips.game_play_commentry = blanks<AudioClip>("game_play_commentry_", 5);
		}

		// The player: the hoMove object, with the Player object (tag Player) as its first child.
		GameObject homove = make("player_homove", game_play);
		// The hoMove object starts on points[2] with currentPoint set to 2 to match, so a change
		// to one needs the same change to the other.
		homove.transform.position = points[2].position;
		hoMove mover = homove.AddComponent<hoMove>();
		mover.waypoints = waypoints;
		mover.currentPoint = 2;
		fueling fuel = homove.AddComponent<fueling>();
		fuel.fuel_image = fuel_bar;
		fuel.fuel_consuption = 0.012f;
		GameObject player = make("Player", homove, true, "Player");
		// Host.hit reads this BoxCollider from the object tagged Player and sends OnTriggerEnter
		// because it is a trigger. Made solid, it would have every contact with the solid
		// ambulance and rival colliders refused.
		player.AddComponent<BoxCollider>().isTrigger = true;
		// The heavy model sits under heavy_parnt with ten clips, named exactly as written, with
		// the space in "stunt 2".
		GameObject heavy = bike_model("heavy", make("heavy_parnt", player), "start", 2f, "slow_run", 1f, "death", 2f, "dangle", 1f,
			"back_to_bike", 2f, "stop_run", 1f, "start_run", 1f, "stunt 2", 1.5f, "stunt 4", 1.5f, "stunt 5", 1.5f);
		Handle_child_Behavior chosen_bike = homove.AddComponent<Handle_child_Behavior>();
		// heavy is given the Player object itself, not the heavy model.
		chosen_bike.heavy = player;
		chosen_bike.bike_texture = blanks<Texture>("bike_texture_", 5);
		chosen_bike.biker_texture = blanks<Texture>("biker_texture_", 5);
		colission hits = player.AddComponent<colission>();
		hits.homove_obj = homove;
		hits.play_death_sound_obj = death_sound;
		// These lookups rely on bike_model naming the children bike_crb and biker-v3.
		hits.bike = heavy.transform.FindChild("bike_crb").gameObject;
		hits.biker = heavy.transform.FindChild("biker-v3").gameObject;
		hits.health_pallet = health_bar;
		hits.anim_obj = heavy;
		hits.fuel_from_canvas = fuel_from_canvas;
		hits.shield = shield_icon;
		hits.score_of_stunt = stunt_score;
		swipe lanes = player.AddComponent<swipe>();
		lanes.swape_distt = 50;
		lanes.boost_speed = 40f;
		lanes.boost_time = 3f;
		lanes.slow_motion_scale = 0.5f;
		lanes.slow_motion_time = 3f;
		lanes.boost_count_text = text("boost_count", boost_pallet);
		lanes.slow_motion_count_text = text("slow_motion_count", slow_down_pallet);
		player_intro_anim start_anim = player.AddComponent<player_intro_anim>();
		start_anim.anim_obj = heavy;
		strip.reff = player;
		panels.player_obj_to_retrive = player;

		GameObject follow = make("cam_follow_root", game_play);
		// The camera root is given the hoMove object. The Main Camera sits under cam_follow, which
		// player_speed_and_bend also gets.
		follow.AddComponent<follow_homove_obj>().player_homove_parent = homove;
		GameObject cam_follow = make("cam_follow", follow);
		make("Main Camera", cam_follow).AddComponent<Camera>();
		player_speed_and_bend speed = player.AddComponent<player_speed_and_bend>();
		// Speeds rise with the level: level 1 gives 80 straight and 50 turning, and level 3 gives
		// 100 and 60.
		speed.straight_speed = 70f + 10f * level;
		speed.turn_speed = 45f + 5f * level;
		speed.anim_obj = heavy;
		speed.cam_follow = cam_follow;

		// Laps and objectives.
		lap_complete laps = make("lap_handler", game_play).AddComponent<lap_complete>();
		laps.canvas_handler = panels.gameObject;
		laps.lap_text = lap_text.gameObject;
		laps.lap_complete_cube = lap_cube;
		laps.player = homove;
		laps.inc_in_speed = 10;
		laps.consuption = 0.002f;
		// The lap count is level + 1, so level 1 runs 2 laps and level 3 runs 4.
		laps.total_Laps = level + 1;
		laps.lane_1_start = 30;
		laps.lane_2_start = 40;
		laps.lane_3_start = 50;
		laps.lane_1_decrease = laps.lane_2_decrease = laps.lane_3_decrease = 5;
		laps.finish_lane = finish_lane;
		laps.continue_lane = continue_lane;

		Stars_handler stars = make("Stars", game_play).AddComponent<Stars_handler>();
		stars.waypoint_parent = waypoints;
		stars.total_stars = 10;
		// The star prefab comes from a pickup with no parent or waypoint, so it sits at the
		// origin. The rotate script goes on the object make_prefab returns and turns that same
		// object.
		stars.star_prefeb = Engine.make_prefab(pickup("star", "Star"));
		rotate star_spin = stars.star_prefeb.AddComponent<rotate>();
		star_spin.rotate_this = stars.star_prefeb;
		star_spin.y = 120;
		stars.Star_got_text = stars_got;
		stars.particles = star_particles;
		stars.player = homove;
		stars.generate_time_min_range = 4;
		stars.generate_time_max_range = 9;
		// Stars per lap are 2 + level and checkpoints 1 + level, so level 2 asks for 4 stars and 3
		// checkpoints. Both share objective_done and its text.
		stars.stars_for_this_lap = 2 + level;
		stars.obj_completed = objective_done;
		stars.obj_completed_text = objective_text;

		create_check_point check_points = make("create_check_point", game_play).AddComponent<create_check_point>();
		check_points.waypoint_parent = waypoints;
		check_points.player = homove;
		check_points.check_point_prefeb = Engine.make_prefab(pickup("check_point", "Check_point"));
		check_points.generate_time_min_range = 6;
		check_points.generate_time_max_range = 12;
		check_points.check_points_for_this_lap = 1 + level;
		check_points.check_point_got_text = check_points_got;
		check_points.obj_completed = objective_done;
		check_points.obj_completed_text = objective_text;

		fuel_generation fuel_pickup = make("fuel_generation", game_play).AddComponent<fuel_generation>();
		fuel_pickup.fuel_prefeb = Engine.make_prefab(pickup("fuel", "Fuel"));
		fuel_pickup.waypoint_parent = waypoints;
		fuel_pickup.player = homove;

		revive_chance revive = make("revive_chance", game_play).AddComponent<revive_chance>();
		revive.prefeb = Engine.make_prefab(pickup("revive", "Revive"));
		revive.waypoint_parent = waypoints;
		revive.player = homove;

		stunt_prefeb_generator stunts = make("stunt_generator", game_play).AddComponent<stunt_prefeb_generator>();
		// Stunt pickups target points 20, 45 and 70.
		stunts.target_generation_points = new Transform[] { points[20], points[45], points[70] };
		stunts.prefeb_to_generate = Engine.make_prefab(pickup("stunt", "Stunt"));

		hurdle_Enable_disable hurdles = make("hurdles", game_play).AddComponent<hurdle_Enable_disable>();
		hurdles.h_1 = hurdle_points[0];
		hurdles.h_2 = hurdle_points[1];
		hurdles.h_3 = hurdle_points[2];
		hurdles.h_4 = hurdle_points[3];
		hurdles.h_5 = hurdle_points[4];
		hurdles.h_6 = hurdle_points[5];
		hurdles.ambulance_hurdle = ambulances;
		hurdles.cones = cones;
		// points[90] lies in the second turn, two steps after it begins.
		hurdles.readjust_using_this_obj = points[90].gameObject;
		hurdles.player = homove;
		hurdles.readjust_checkpoint_gen_time = check_points.gameObject;
		hurdles.re_adjust_fueling = fuel_pickup.gameObject;
		hurdles.activate_hurdel = true;

		activate_waving_waypoint waving = make("waving_waypoint", game_play).AddComponent<activate_waving_waypoint>();
		// Points 10 and 60 are each 10 steps into their straight.
		waving.expected_wave_point = new GameObject[] { points[10].gameObject, points[60].gameObject };
		activate_trackover_obj trackover = make("trackover", game_play).AddComponent<activate_trackover_obj>();
		trackover.timer = 60;
		trackover.track_over = track_over;
		trackover.revive_obj = revive_on_track;

		// Traffic: one rival bike in each lane, standing on a waypoint ahead.
		for (int lane = 1; lane <= 3; lane++) {
			// The traffic roots are named track1 to track3 and tagged Traffic, so "hit Traffic" in
			// Host finds one of them by tag.
			GameObject traffic = make("track" + lane, game_play, true, "Traffic");
			set_forward_if_crossed_by_player forward = traffic.AddComponent<set_forward_if_crossed_by_player>();
			forward.waypoint_parent = waypoints;
			forward.player = homove;
			// Lane 1 stands at waypoint 15, lane 2 at 25 and lane 3 at 35, all on the first
			// straight.
			forward.stand_at = 5 + 10 * lane;
			GameObject rival = make("rival", traffic);
			Select_bike select = rival.AddComponent<Select_bike>();
			GameObject rival_heavy = make("rival_heavy", rival);
			rival_heavy.AddComponent<BoxCollider>();
			// Show_turning_heavy starts disabled, and Host.tap skips disabled scripts, so a tap
			// cannot reach its methods while it stays so.
			rival_heavy.AddComponent<Show_turning_heavy>().enabled = false;
			bike_model("heavy", rival_heavy, "death", 2f);
			select.heavy = rival_heavy;
			select.bike = blanks<Texture>("rival_bike_", 10);
			select.biker = blanks<Texture>("rival_biker_", 10);
			select.bike_mat = new Material { name = "rival_bike" };
			select.biker_mat = new Material { name = "rival_biker" };
		}
	}
}
