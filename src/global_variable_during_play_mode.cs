using UnityEngine;

/// <summary>
/// Values shared by a level's scripts while it is played. lap_complete sets the lane gaps at the
/// start of a race and lowers them each lap; reset runs before every scene change out of a level.
/// </summary>
public class global_variable_during_play_mode {
	public static int lane_1_diff, lane_2_diff, lane_3_diff;

	public static void update_lane_diff(int lane_1_decrease, int lane_2_decrease, int lane_3_decrease){
		lane_1_diff -= lane_1_decrease;
		lane_2_diff -= lane_2_decrease;
		lane_3_diff -= lane_3_decrease;
	}

	public static void reset(){
		set_forward_if_crossed_by_player.vehicle_crossed = 0;
	}
}
