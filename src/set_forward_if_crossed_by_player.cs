using UnityEngine;

/// <summary>
/// On a traffic root (track1 to track3). When the player reaches the waypoint where this vehicle
/// stands, it counts one crossing and moves the vehicle lane_N_diff waypoints ahead, N being the
/// digit the name ends with.
/// </summary>
public class set_forward_if_crossed_by_player : MonoBehaviour {
	public static int vehicle_crossed;
	public GameObject waypoint_parent, player;
	public int stand_at;
	int lane;
	void Start () {
		lane = gameObject.name[gameObject.name.Length-1] - 48;
		transform.position = waypoint_parent.transform.GetChild(stand_at).position;
	}

	void Update () {
		if(player.GetComponent<hoMove>().currentPoint == stand_at){
			vehicle_crossed++;
			if(lane == 1)
				stand_at += global_variable_during_play_mode.lane_1_diff;
			else if(lane == 2)
				stand_at += global_variable_during_play_mode.lane_2_diff;
			else
				stand_at += global_variable_during_play_mode.lane_3_diff;
			stand_at %= waypoint_parent.transform.childCount;
			transform.position = waypoint_parent.transform.GetChild(stand_at).position;
		}
	}
}
