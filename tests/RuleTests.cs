/*
 * Each test starts a fresh Session and drives the game to a boundary, to the branch the job tests
 * do not take, or to a refusal. It checks the scene, the prefs and the log through the same host
 * commands.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the jobs rest on: boundaries, the other way through a choice, and the
/// error paths.
/// </summary>
public class RuleTests {
	/// <summary>
	/// The revive panel opens about 2 s after the crash. Two seconds later the bar holds 0.6, since
	/// 2 of its 5 seconds are gone, and once the 5 s run out the death screen replaces it with time
	/// stopped.
	/// </summary>
	[Fact]
	public void the_revive_bar_empties_over_five_real_seconds_then_the_death_screen_opens(){
		Session s = new Session();
		s.to_play();
		s.run("hit Static_hurdle", "wait 2");
		Assert.True(s.shown("revive_pallet"));
		s.run("wait 2");
		Assert.InRange(s.script<UnityEngine.UI.Image>("revive_bar").fillAmount, 0.59f, 0.62f);
		s.run("wait 3.1");
		Assert.False(s.shown("revive_pallet"));
		Assert.True(s.shown("death_mode"));
		Assert.Equal(0f, Time.timeScale);
	}

	/// <summary>
	/// A Score equal to the 8500 price is refused, and 8501 buys with 1 left, so the cash must
	/// exceed the price. The last bike costs 50000 and hides next_bike_btn. Bike 5, opened by pref,
	/// gives 10 health, ten pips and a fuel use of 0.0135.
	/// </summary>
	[Fact]
	public void a_purchase_needs_more_cash_than_the_price_and_the_chosen_bike_sets_health_and_fuel_use(){
		Session s = new Session();
		PlayerPrefs.SetInt("Score", 8500);
		s.to_bike_selection();
		s.run("tap model_selection_bg next_bike", "wait 1", "tap model_selection_bg Purchase");
		Assert.Equal("Not enough cash", s.text("message"));
		PlayerPrefs.SetInt("Score", 8501);
		s.run("tap model_selection_bg Purchase");
		Assert.Equal(1, PlayerPrefs.GetInt("Score"));
		Assert.Equal(1, PlayerPrefs.GetInt("Player_2Unlocked"));
		s.run("tap model_selection_bg next_bike", "wait 1", "tap model_selection_bg next_bike", "wait 1", "tap model_selection_bg next_bike", "wait 1");
		Assert.Equal("50000$", s.text("price"));
		Assert.False(s.shown("next_bike_btn"));
		PlayerPrefs.SetInt("Player_5Unlocked", 1);
		s.run("tap model_selection_bg next", "tap level_selection_bg play", "wait 8.1", "wait 6.4");
		Assert.Equal(10, PlayerPrefs.GetInt("Health"));
		Assert.Equal(10, s.script<colission>("Player").health);
		Assert.NotNull(s.find("health_pip_10"));
		Assert.Equal(0.0135f, s.script<fueling>("player_homove").fuel_consuption);
	}

	/// <summary>
	/// Four stars and no checkpoint: the objective message shows on the third star only, is gone
	/// within 3 s and does not return on the fourth. The race then ends on the fail texture with no
	/// next-level button, and level_2 stays locked.
	/// </summary>
	[Fact]
	public void the_race_ends_on_the_screen_for_the_objectives_met_and_each_objective_shows_once(){
		Session s = new Session();
		s.to_play();
		s.run("wait 35", "hit Star", "hit Star");
		Assert.False(s.shown("objective_done"));
		s.run("hit Star");
		Assert.Equal("Star Objective", s.text("objective_text"));
		s.run("wait 3");
		Assert.False(s.shown("objective_done"));
		s.run("hit Star");
		Assert.False(s.shown("objective_done"));
		s.run("wait 30");
		Assert.True(s.shown("level_fail_texture") && !s.shown("level_complete_texture") && !s.shown("next_level_btn"));
		Assert.True(s.shown("star_obj_complete") && s.shown("chkpoint_obj_failed"));
		Assert.Equal(0, PlayerPrefs.GetInt("level_2"));
	}

	/// <summary>
	/// At full health a health pack is left in place. Six pips mean the sixth Traffic hit kills,
	/// and after death a Star contact no longer counts, yet the revive panel still opens.
	/// </summary>
	[Fact]
	public void a_health_pack_at_full_health_stays_the_last_pip_kills_and_contacts_are_then_ignored(){
		Session s = new Session();
		s.to_play();
		s.run("hit Health_pack");
		Assert.NotNull(s.find("health_pack"));
		s.run("hit Traffic", "hit Traffic", "hit Traffic", "hit Traffic", "hit Traffic");
		Assert.False(s.script<colission>("Player").death);
		s.run("hit Traffic");
		Assert.True(s.script<colission>("Player").death);
		Assert.Equal("death", s.script<Animation>("heavy").playing);
		s.run("hit Star");
		Assert.Equal("0", s.text("stars_got"));
		s.run("wait 2.1");
		Assert.True(s.shown("revive_pallet"));
	}

	/// <summary>
	/// With no boosts or slow motions, the swipes change nothing: speed stays 80 and timeScale
	/// stays 1. One Boost pickup allows one boost, 120 for about 3 s. Lanes stop at -14.5 and 14.5,
	/// so moves past an outer lane are ignored.
	/// </summary>
	[Fact]
	public void boost_and_slow_motion_swipes_need_a_count_and_lanes_end_at_the_outer_ones(){
		Session s = new Session();
		s.to_play();
		player_speed_and_bend speed = s.script<player_speed_and_bend>("Player");
		s.run("swipe up", "swipe down");
		Assert.Equal(80f, speed.straight_speed);
		Assert.Equal(1f, Time.timeScale);
		s.run("hit Boost", "swipe up");
		Assert.Equal(120f, speed.straight_speed);
		Assert.Equal("0", s.text("boost_count"));
		s.run("wait 3.1");
		Assert.Equal(80f, speed.straight_speed);
		s.run("swipe left", "swipe left");
		Assert.Equal(-14.5f, s.find("Player").transform.localPosition.x);
		s.run("tap player_homove swap_right", "tap player_homove swap_right", "tap player_homove swap_right");
		Assert.Equal(14.5f, s.find("Player").transform.localPosition.x);
	}

	/// <summary>
	/// An empty tank makes the bike's collider solid, so the host replies that no trigger fires.
	/// The reply is read through Host.command, since Session.run would fail on an answer starting
	/// with "no". Reviving turns fueling back on, and pickups count again.
	/// </summary>
	[Fact]
	public void an_empty_tank_makes_the_bike_solid_until_a_revive_refuels_it(){
		Session s = new Session();
		PlayerPrefs.SetInt("Revive_chance", 1);
		s.to_play();
		s.script<fueling>("player_homove").fuel_amount = 0.01f;
		s.run("wait 1");
		Assert.Equal("no trigger: both colliders are solid", Host.command("hit Star"));
		s.run("tap handle_canvas alive_Again", "wait 0.1");
		Assert.True(s.script<fueling>("player_homove").enabled);
		s.run("hit Star");
		Assert.Equal("1", s.text("stars_got"));
	}

	/// <summary>
	/// The crossed vehicle jumps ahead to the z of waypoint 45, and the count shows on the pause
	/// screen. Going to the menu sets the static count back to 0.
	/// </summary>
	[Fact]
	public void a_crossed_vehicle_moves_ahead_by_its_lane_gap_and_leaving_the_level_clears_the_count(){
		Session s = new Session();
		s.to_play();
		s.run("wait 4");
		Assert.Equal(1, set_forward_if_crossed_by_player.vehicle_crossed);
		Assert.Equal(45, s.script<set_forward_if_crossed_by_player>("track1").stand_at);
		Assert.Equal(s.find("waypoints").transform.GetChild(45).position.z, s.find("track1").transform.position.z);
		s.run("key escape");
		Assert.Equal("1", s.text("veh_crossed_pause"));
		s.run("tap handle_canvas move_to_menu");
		Assert.Equal(0, set_forward_if_crossed_by_player.vehicle_crossed);
	}

	/// <summary>
	/// Escape is ignored on the loading screen, and Level_1 still loads within 8 s.
	/// </summary>
	[Fact]
	public void back_does_not_leave_the_loading_screen(){
		Session s = new Session();
		s.to_bike_selection();
		s.run("tap model_selection_bg next", "tap level_selection_bg play", "key escape");
		Assert.True(s.shown("loading"));
		s.run("wait 8");
		Assert.Equal("Level_1", Application.loadedLevelName);
	}

	/// <summary>
	/// Level 2 skips the long intro. The fade is about half dark at 1 s, game_play shows by 2.2 s,
	/// and fade_out is gone by 3.3 s.
	/// </summary>
	[Fact]
	public void a_later_level_fades_its_intro_to_black_then_the_play_fades_in(){
		Session s = new Session();
		s.to_level(2);
		Assert.True(s.shown("intro_fade"));
		s.run("wait 1");
		Assert.InRange(s.script<UnityEngine.UI.Image>("intro_fade").color.a, 0.4f, 0.6f);
		s.run("wait 1.2");
		Assert.True(s.shown("game_play") && !s.shown("intro"));
		s.run("wait 1.1");
		Assert.False(s.shown("fade_out"));
	}
}
