/*
 * Each test starts a Session, which resets the game's static fields and opens an empty PlayerPrefs
 * file. It then drives the host with text commands (wait, tap, key, swipe, hit, open, close) and
 * checks what the scene shows, what the prefs hold and what was printed. Session.run fails a test
 * as soon as a reply begins with "no" or "commands:", or Engine.errors is not zero, so every step
 * also checks that its command found a target. to_bike_selection, to_level and to_play carry a
 * test to its starting screen, and the tests run one at a time because they share static state.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, played through the host's scenes as a player's taps, keys, swipes
/// and contacts would.
/// </summary>
public class JobTests {
	/// <summary>
	/// After 1.5 s the title is only partly typed, a non-empty prefix of the full text shorter than
	/// ten characters. By 3.5 s it is complete and the scene is bef_menu, which hands over to menu
	/// within three more seconds.
	/// </summary>
	[Fact]
	public void intro_types_the_title_plays_its_sounds_then_loads_the_menu(){
		Session s = new Session();
		s.run("wait 1.5");
		string typed = s.text("title");
		Assert.True(typed.Length > 0 && typed.Length < 10 && "GAME TITLE".StartsWith(typed), typed);
		s.run("wait 2");
		Assert.Equal("GAME TITLE", s.text("title"));
		Assert.Equal("title_shine_line", s.script<AudioSource>("intro_sounds").clip.name);
		Assert.Equal("bef_menu", Application.loadedLevelName);
		s.run("wait 3");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	/// <summary>
	/// A tap on music or sound turns it off and stores 1 under Music or Sound. The settings panel
	/// opens by playing its clip at speed 1, and the second tap plays the same clip at speed -1, so
	/// it runs back rather than restarting.
	/// </summary>
	[Fact]
	public void start_screen_toggles_music_and_sound_slides_settings_and_shows_bikes_and_links(){
		Session s = new Session();
		s.run("wait 7");
		Assert.True(s.shown("start_cat"));
		Assert.True(s.script<AudioSource>("music").isPlaying);
		s.run("tap start_bg music", "tap start_bg sound");
		Assert.False(s.script<AudioSource>("music").isPlaying);
		Assert.True(s.shown("music_off") && s.shown("sound_off") && !s.shown("music_on"));
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		s.run("tap start_bg settings");
		Animation settings = s.script<Animation>("settings_panel");
		Assert.Equal("settings_pallet", settings.playing);
		Assert.Equal(1f, settings["settings_pallet"].speed);
		s.run("tap start_bg settings");
		Assert.Equal(-1f, settings["settings_pallet"].speed);
		s.run("wait 3");
		Assert.True(s.shown("display_bike_1"));
		// The displayed bike's AudioSource stays disabled on this screen; AudioSource.Play sets
		// isPlaying only when the source is enabled and has a clip.
		Assert.False(s.script<AudioSource>("display_bike_1").enabled);
		// None of these links opens anything, so they are checked in the captured log, where
		// OpenURL writes each address after "[url] ".
		s.run("tap start_bg rate", "tap start_bg more", "tap start_bg fb_like", "tap start_bg share");
		string printed = s.printed.ToString();
		Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.motobikegame", printed);
		Assert.Contains("[url] https://play.google.com/store/apps/dev", printed);
		Assert.Contains("[url] https://www.facebook.com/", printed);
		Assert.Contains("[share] ", printed);
	}

	/// <summary>
	/// Escape swaps the start screen for the quit prompt. quit_no restores the start screen, and
	/// quit_yes calls Application.Quit, which sets Engine.quit_requested and prints "[quit]".
	/// </summary>
	[Fact]
	public void back_opens_the_quit_prompt_no_closes_it_yes_quits(){
		Session s = new Session();
		s.run("wait 7", "key escape");
		Assert.True(s.shown("quit_cat"));
		Assert.False(s.shown("start_cat"));
		s.run("tap start_bg quit_no");
		Assert.False(s.shown("quit_cat"));
		Assert.True(s.shown("start_cat"));
		s.run("key escape", "tap start_bg quit_yes");
		Assert.True(Engine.quit_requested);
		Assert.Contains("[quit]", s.printed.ToString());
	}

	/// <summary>
	/// AddDeal grants one chance. Two quick taps spend only that one, and the test expects
	/// wheel_cover to be up over the turning wheel.
	/// </summary>
	[Fact]
	public void a_wheel_spin_spends_a_chance_blocks_taps_while_turning_and_pays_the_prize(){
		Session s = new Session();
		s.run("wait 7", "tap menu AddDeal", "tap start_bg daily_deals");
		Assert.Equal("1", s.text("chances"));
		Assert.False(s.shown("no_more_deals"));
		s.run("tap daily_deals rotate_wheel", "tap daily_deals rotate_wheel");
		Assert.True(s.shown("wheel_cover"));
		Assert.False(s.shown("no_more_deals"));
		Assert.Equal(0, PlayerPrefs.GetInt("daily_deals_chances"));
		s.run("wait 6");
		Assert.False(s.shown("wheel_cover"));
		rotate_wheel wheel = s.script<rotate_wheel>("wheel");
		// The wheel's z angle is its rotation folded into 0 to 360. The prize is read from eight
		// 45-degree slices counted the other way: a rotation of 100 gives Repeat(-100, 360) = 260,
		// and 260 / 45 = 5.8, so slice 5.
		Assert.Equal(Mathf.Repeat(wheel.rotation, 360f), wheel.transform.localEulerAngles.z, 3);
		int prize = wheel.prizes[(int)(Mathf.Repeat(-wheel.rotation, 360f) / 45f)];
		Assert.Equal(prize, PlayerPrefs.GetInt("Score"));
		Assert.Equal(prize + "$", s.text("prize"));
		// With no chances left the tap shows no_more_deals instead of spinning, and escape then
		// closes the deals screen back to the start screen.
		s.run("tap daily_deals rotate_wheel");
		Assert.True(s.shown("no_more_deals"));
		s.run("key escape", "wait 0.1");
		Assert.False(s.shown("daily_deals"));
		Assert.True(s.shown("start_cat"));
	}

	/// <summary>
	/// Bike 2 shows a lock and a price of 8500 in place of the play button. 9000 buys it and leaves
	/// 500, and choosing it stores Player 2 and a Health of 6.
	/// </summary>
	[Fact]
	public void bike_selection_shows_prices_buys_with_enough_cash_and_saves_the_choice(){
		Session s = new Session();
		s.to_bike_selection();
		Assert.True(s.shown("bike_1") && s.shown("play_btn") && !s.shown("prev_bike_btn"));
		s.run("tap model_selection_bg next_bike", "wait 1");
		Assert.False(s.shown("bike_1"));
		Assert.Equal("bike_panel_2", s.script<UnityEngine.UI.Image>("Image").sprite.name);
		Assert.True(s.shown("bike_lock") && !s.shown("play_btn"));
		Assert.Equal("8500$", s.text("price"));
		s.run("tap model_selection_bg Purchase");
		Assert.Equal("Not enough cash", s.text("message"));
		PlayerPrefs.SetInt("Score", 9000);
		s.run("tap model_selection_bg Purchase");
		Assert.Equal("Purchased", s.text("message"));
		Assert.Equal(500, PlayerPrefs.GetInt("Score"));
		Assert.True(s.shown("play_btn") && !s.shown("bike_lock"));
		s.run("tap model_selection_bg next");
		Assert.Equal(2, PlayerPrefs.GetInt("Player"));
		Assert.Equal(6, PlayerPrefs.GetInt("Health"));
		Assert.True(s.shown("level_selection_cat"));
	}

	/// <summary>
	/// On fresh prefs only level 1 is open. Playing the locked level 2 leaves the scene at menu
	/// even after 9 s. Playing level 1 shows the loading screen, whose circle is just over half
	/// full 4.1 s in; Level_1 is loaded by 8.1 s and the interstitial call is printed.
	/// </summary>
	[Fact]
	public void level_selection_locks_later_levels_and_plays_an_unlocked_one_after_loading(){
		Session s = new Session();
		s.to_bike_selection();
		s.run("tap model_selection_bg next");
		Assert.True(s.shown("level_title_1") && !s.shown("level_lock"));
		s.run("tap level_selection_bg next_level", "wait 0.5");
		Assert.True(s.shown("level_title_2") && s.shown("level_lock"));
		// Escape returns to bike selection, and coming back shows level 1 again with
		// tap_to_continue, so one next_level tap is needed to reach level 2 once more.
		s.run("key escape", "tap model_selection_bg next");
		Assert.True(s.shown("level_title_1") && !s.shown("level_lock") && s.shown("tap_to_continue"));
		s.run("tap level_selection_bg next_level", "wait 0.5", "tap level_selection_bg play", "wait 9");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.False(s.shown("loading"));
		s.run("tap level_selection_bg prev_level", "wait 0.5", "tap level_selection_bg play", "wait 4.1");
		Assert.True(s.shown("loading"));
		Assert.InRange(s.script<UnityEngine.UI.Image>("loading_circle").fillAmount, 0.5f, 0.53f);
		s.run("wait 4");
		Assert.Equal("Level_1", Application.loadedLevelName);
		Assert.Contains("[ads] ShowInterstitail", s.printed.ToString());
	}

	/// <summary>
	/// ShowRewardedVideo stores freeSpin 1 and shows Loading.... After 2.5 s with no video the text
	/// reports it not found and no deal chance is granted. The in-app back button closes that
	/// window and its screen and returns to bike selection.
	/// </summary>
	[Fact]
	public void watch_video_and_in_app_panels_open_and_close_and_a_video_is_not_found(){
		Session s = new Session();
		s.to_bike_selection();
		s.run("tap menu OPenWatchVideoPanel", "tap menu ShowRewardedVideo");
		Assert.True(s.shown("watch_video_panel"));
		Assert.Equal("Loading...", s.text("watch_video_text"));
		Assert.Equal(1, PlayerPrefs.GetInt("freeSpin"));
		s.run("wait 2.5");
		Assert.Equal("    Video Not found!", s.text("watch_video_text"));
		Assert.Equal(0, PlayerPrefs.GetInt("daily_deals_chances"));
		s.run("close watch_video_panel", "open inap_window", "wait 0.1");
		Assert.True(s.shown("inap_cat"));
		s.run("tap inap_window back");
		Assert.False(s.shown("inap_window") || s.shown("inap_cat"));
		Assert.True(s.shown("model_selection_cat"));
	}

	/// <summary>
	/// The intro plays only while handle_intro_and_play.ist_time is true, which Session sets, so
	/// after the first load reset goes straight to game_play. count_3 shows first, and play_mode
	/// with count_go follow after the countdown.
	/// </summary>
	[Fact]
	public void a_level_shows_its_intro_on_the_first_load_only_then_the_countdown_and_the_play_screen(){
		Session s = new Session();
		s.to_level(1);
		Assert.True(s.shown("intro") && !s.shown("game_play"));
		s.run("wait 7");
		Assert.True(s.shown("game_play") && !s.shown("intro"));
		Assert.True(s.shown("count_3") && !s.shown("play_mode"));
		s.run("wait 8.1");
		Assert.True(s.shown("play_mode") && s.shown("count_go"));
		s.run("tap handle_canvas reset", "wait 0.1");
		Assert.True(s.shown("game_play") && !s.shown("intro"));
	}

	/// <summary>
	/// Bike 3 is opened through its Player_3Unlocked pref so that to_play can choose it, and its
	/// texture is checked on the bike body. Over 2 s the mover passes a waypoint and the tank
	/// drains, and the fuel bar's fill always equals fuel_amount.
	/// </summary>
	[Fact]
	public void the_bike_rides_the_track_changes_lanes_burns_its_fuel_and_stops_when_empty(){
		Session s = new Session();
		PlayerPrefs.SetInt("Player_3Unlocked", 1);
		s.to_play(1, false, 3);
		hoMove mover = s.script<hoMove>("player_homove");
		fueling fuel = s.script<fueling>("player_homove");
		int point = mover.currentPoint;
		float tank = fuel.fuel_amount;
		s.run("wait 2");
		Assert.True(mover.currentPoint > point);
		Assert.True(fuel.fuel_amount < tank);
		Assert.Equal(fuel.fuel_amount, s.script<UnityEngine.UI.Image>("fuel_bar").fillAmount);
		Assert.Equal(0.015f, fuel.fuel_consuption);
		Assert.Equal("bike_texture_3", s.find("Player").transform.FindChild("heavy_parnt/heavy/bike_crb").GetComponent<Renderer>().material.mainTexture.name);
		// Lanes sit at x = -14.5, the middle and 14.5. One left tap from the middle reaches -14.5,
		// two right swipes reach 14.5, and the speed strip's x follows.
		s.run("tap player_homove swap_left");
		Assert.Equal(-14.5f, s.find("Player").transform.localPosition.x);
		s.run("swipe right", "swipe right");
		Assert.Equal(14.5f, s.find("Player").transform.localPosition.x);
		Assert.Equal(14.5f, s.script<RectTransform>("speed_strip").anchoredPosition.x);
		// A tank of 0.01 runs dry within a second. The mover then stops at speed 0, the bike plays
		// stop_run and the revive panel opens with the out-of-fuel message.
		fuel.fuel_amount = 0.01f;
		s.run("wait 1");
		Assert.True(s.shown("revive_pallet"));
		Assert.Equal("Out of fuel!", s.text("death_message"));
		Assert.Equal("stop_run", s.script<Animation>("heavy").playing);
		Assert.Equal(0f, mover.speed);
	}

	/// <summary>
	/// Each hit fires the player's contact with a pickup of that name. Fuel adds 0.1 less what
	/// burns in between, hence the range. After the shield pickup, two Traffic hits cost one pip, 6
	/// to 5, because the shield takes the first, and a Health_pack restores that pip.
	/// </summary>
	[Fact]
	public void each_pickup_gives_what_it_promises(){
		Session s = new Session();
		s.to_play();
		s.run("hit Star");
		Assert.Equal("1", s.text("stars_got"));
		s.run("wait 12", "hit Check_point");
		Assert.Equal("1", s.text("check_points_got"));
		fueling fuel = s.script<fueling>("player_homove");
		float tank = fuel.fuel_amount;
		s.run("hit Fuel");
		Assert.InRange(fuel.fuel_amount, tank + 0.099f, tank + 0.1f);
		Assert.True(s.shown("fuel_from_canvas"));
		s.run("hit Shield");
		Assert.True(s.shown("shield_icon"));
		Assert.Null(s.find("shield"));
		s.run("hit Traffic", "hit Traffic");
		Assert.Equal(5, s.script<colission>("Player").health);
		Assert.False(s.shown("health_pip_1"));
		s.run("hit Health_pack");
		Assert.Equal(6, s.script<colission>("Player").health);
		Assert.True(s.shown("health_pip_1"));
		// The Revive pickup is switched on by hand before it is hit. Stunt then adds 50 to Score
		// and spawns a stunt clone beside its score text.
		s.find("revive_on_track").SetActive(true);
		s.run("hit Revive", "hit Boost", "hit Slow_motion");
		Assert.Equal(1, PlayerPrefs.GetInt("Revive_chance"));
		Assert.Equal("1", s.text("boost_count"));
		Assert.Equal("1", s.text("slow_motion_count"));
		s.run("hit Stunt");
		Assert.Equal(50, PlayerPrefs.GetInt("Score"));
		Assert.True(s.shown("stunt_score") && s.shown("stunt(Clone)"));
	}

	/// <summary>
	/// A Traffic hit costs one pip and kills the rival, turning off its turning script and playing
	/// death. A shield absorbs one static hurdle and is used up. A second hurdle with no shield
	/// kills at once, sets health to 0 and opens the revive panel about 2 s later.
	/// </summary>
	[Fact]
	public void traffic_costs_a_pip_a_shield_absorbs_one_hit_a_static_hurdle_kills_and_crossings_count(){
		Session s = new Session();
		s.to_play();
		colission player = s.script<colission>("Player");
		s.run("hit Traffic");
		Assert.Equal(5, player.health);
		Assert.False(s.shown("health_pip_1"));
		Assert.False(s.script<Show_turning_heavy>("rival_heavy").enabled);
		Assert.Equal("death", s.find("rival_heavy").transform.FindChild("heavy").GetComponent<Animation>().playing);
		s.run("hit Shield", "hit Static_hurdle");
		Assert.False(player.death);
		Assert.False(s.shown("shield_icon"));
		// Four seconds of riding pass one vehicle, counted in a static field that Session resets
		// to 0.
		s.run("wait 4");
		Assert.Equal(1, set_forward_if_crossed_by_player.vehicle_crossed);
		s.run("hit Static_hurdle");
		Assert.True(player.death);
		Assert.Equal(0, player.health);
		s.run("wait 2.1");
		Assert.True(s.shown("revive_pallet"));
		Assert.Equal("You crashed!", s.text("death_message"));
	}

	/// <summary>
	/// By 35 s lap 2 raises the speeds to 90 straight and 65 in turns, lowers fuel use from 0.015
	/// to 0.014 and opens the finish lane. Three stars and two checkpoints meet both objectives, so
	/// the race ends on the complete screen with time stopped and level_2 unlocked.
	/// </summary>
	[Fact]
	public void laps_speed_up_the_bike_open_the_finish_lane_and_the_race_ends_on_the_fitting_screen(){
		Session s = new Session();
		s.to_play();
		player_speed_and_bend speed = s.script<player_speed_and_bend>("Player");
		s.run("wait 35");
		Assert.Equal("2", s.text("lap"));
		Assert.Equal(90f, speed.straight_speed);
		Assert.Equal(65f, speed.turn_speed);
		Assert.Equal(0.014f, s.script<fueling>("player_homove").fuel_consuption, 4);
		Assert.True(s.shown("finish_lane") && !s.shown("continue_lane"));
		s.run("hit Star", "hit Star", "hit Star", "hit Check_point", "hit Check_point", "wait 30");
		Assert.True(s.shown("level_complete_mode") && s.shown("level_complete_texture") && s.shown("next_level_btn"));
		Assert.True(s.shown("star_obj_complete") && s.shown("chkpoint_obj_complete"));
		Assert.Equal("2", s.text("lap"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("level_2"));
		s.run("tap handle_canvas load_next_level");
		Assert.Equal("Level_2", Application.loadedLevelName);
	}

	/// <summary>
	/// Pause sets timeScale to 0, and the test expects the mover to stay on the same waypoint for 2
	/// s. Escape and the Pause_resume button each toggle between pause and play.
	/// </summary>
	[Fact]
	public void back_or_the_button_pauses_and_resumes(){
		Session s = new Session();
		s.to_play();
		s.run("key escape");
		Assert.True(s.shown("pause_mode") && !s.shown("play_mode"));
		Assert.Equal(0f, Time.timeScale);
		int point = s.script<hoMove>("player_homove").currentPoint;
		s.run("wait 2");
		Assert.Equal(point, s.script<hoMove>("player_homove").currentPoint);
		s.run("key escape");
		Assert.True(s.shown("play_mode") && !s.shown("pause_mode"));
		s.run("tap handle_canvas Pause_resume");
		Assert.True(s.shown("pause_mode"));
		s.run("tap handle_canvas Pause_resume");
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// Traffic and then a static hurdle kill the rider. With one revive chance, alive_Again spends
	/// it and restores 6 health, a full tank and motion. After a second death with no chance left,
	/// alive_Again leads to the death screen with time stopped. Reset reloads Level_1 straight to
	/// game_play, and move_to_menu returns to bike selection.
	/// </summary>
	[Fact]
	public void a_revive_chance_brings_the_rider_back_and_without_one_the_death_screen_offers_restart_and_menu(){
		Session s = new Session();
		PlayerPrefs.SetInt("Revive_chance", 1);
		s.to_play();
		s.run("hit Traffic", "hit Static_hurdle", "wait 2.1");
		Assert.Equal("1", s.text("revive_chances"));
		s.run("tap handle_canvas alive_Again", "wait 0.1");
		colission player = s.script<colission>("Player");
		Assert.Equal(0, PlayerPrefs.GetInt("Revive_chance"));
		Assert.Equal(6, player.health);
		Assert.True(s.shown("health_pip_1") && s.shown("play_mode") && !s.shown("revive_pallet"));
		Assert.Equal(1f, s.script<fueling>("player_homove").fuel_amount, 2);
		Assert.True(s.script<hoMove>("player_homove").speed > 0);
		s.run("hit Static_hurdle", "wait 2.1", "tap handle_canvas alive_Again");
		Assert.True(s.shown("death_mode"));
		Assert.Equal(0f, Time.timeScale);
		s.run("tap handle_canvas reset", "wait 0.1");
		Assert.Equal("Level_1", Application.loadedLevelName);
		Assert.True(s.shown("game_play") && !s.shown("death_mode"));
		s.run("tap handle_canvas move_to_menu", "wait 0.1");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.True(s.shown("model_selection_cat"));
	}

	/// <summary>
	/// With the tutorials unseen, the boost help appears 7 s into play with time stopped and 3
	/// boosts and 3 slow motions granted. A swipe down is not the asked-for move, so the mover
	/// stays put and nothing is spent. Swipe up spends a boost, 3 to 2, at 120 straight speed.
	/// Later the slow-motion help takes a swipe down, spends one and halves timeScale for about 6
	/// s.
	/// </summary>
	[Fact]
	public void the_tutorials_show_boost_then_slow_motion_and_each_swipe_uses_one(){
		Session s = new Session();
		s.to_play(1, true);
		s.run("wait 7");
		Assert.True(s.shown("help_boost"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(3, PlayerPrefs.GetInt("boost_motion"));
		Assert.Equal("3", s.text("boost_count"));
		int waypoint = s.script<hoMove>("player_homove").currentPoint;
		s.run("swipe down", "wait 2");
		Assert.Equal(waypoint, s.script<hoMove>("player_homove").currentPoint);
		Assert.Equal(3, PlayerPrefs.GetInt("slow_motion"));
		s.run("swipe up");
		Assert.False(s.shown("help_main"));
		Assert.Equal(2, PlayerPrefs.GetInt("boost_motion"));
		Assert.Equal(120f, s.script<player_speed_and_bend>("Player").straight_speed);
		s.run("wait 8");
		Assert.True(s.shown("help_slow_motion"));
		s.run("swipe down");
		Assert.False(s.shown("help_main"));
		Assert.Equal(2, PlayerPrefs.GetInt("slow_motion"));
		Assert.Equal(0.5f, Time.timeScale);
		s.run("wait 6.1");
		Assert.Equal(1f, Time.timeScale);
	}
}
