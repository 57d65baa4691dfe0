using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts laps when the player passes the lap cube. Each lap raises the player's speeds and fuel
/// use, plays commentary and narrows the shared lane differences. On the last lap it swaps in the
/// finish lane, and after the final crossing it ends the race and disables itself. Start seeds the
/// static lane values, which later laps reduce through update_lane_diff.
/// </summary>
public class lap_complete : MonoBehaviour {
public bool flag;
public int Laps_covered;
public GameObject canvas_handler;
public GameObject lap_text;
public GameObject lap_complete_cube;
public GameObject player;
public GameObject level_num_sound;
public int inc_in_speed;
public float consuption;
public int total_Laps;
public int lane_1_start, lane_2_start, lane_3_start;
public int lane_1_decrease, lane_2_decrease, lane_3_decrease;
public GameObject finish_lane, continue_lane;
	void Start () {
	flag = false;
	Laps_covered = 1;
	level_num_sound = GameObject.FindWithTag("Sound");
	global_variable_during_play_mode.lane_1_diff = lane_1_start;
	global_variable_during_play_mode.lane_2_diff = lane_2_start;
	global_variable_during_play_mode.lane_3_diff = lane_3_start;
	finish_lane.SetActive(false);
	continue_lane.SetActive(true);
	}
	
	void Update () {
	// flag stays true for 3 seconds after a crossing, so staying inside the 10-unit radius counts
	// only one lap.
	if(Vector3.Distance(player.transform.position, lap_complete_cube.transform.position) < 10f && !flag)
	{
	GameObject.FindWithTag("Player").GetComponent<player_speed_and_bend>().straight_speed += inc_in_speed ;
	GameObject.FindWithTag("Player").GetComponent<player_speed_and_bend>().turn_speed += 15 ;
	GameObject.FindWithTag("Player").transform.parent.GetComponent<fueling>().fuel_consuption += consuption;
	Laps_covered++;
	flag = true;
	// With total_Laps = 3 the count goes 1 to 2 with clip 2, to 3 with clip 3 (the last lap), and
	// to 4 with clip 4 (the race is over).
	if(Laps_covered<total_Laps)
	level_num_sound.GetComponent<sounds>().play_game_play_commentry(2);
	else if(Laps_covered == total_Laps)
	level_num_sound.GetComponent<sounds>().play_game_play_commentry(3);
	else
	level_num_sound.GetComponent<sounds>().play_game_play_commentry(4);
	
	if(Laps_covered <= total_Laps){
	lap_text.GetComponent<Text>().text = string.Empty + Laps_covered;
	global_variable_during_play_mode.update_lane_diff(lane_1_decrease, lane_2_decrease, lane_3_decrease);
	GameObject.FindWithTag("Player").GetComponent<player_speed_and_bend>().lap_complete_animate_cam_follow();
	Invoke("Revert_flag", 3f);
	}
	else{
	// Called at once instead of after a delay, because past the last lap the race ends and this
	// object is disabled.
	Revert_flag();
	}
	}
	}
	void Revert_flag(){
	flag = false;
	if(Laps_covered > total_Laps){
		GameObject.FindWithTag("Player").GetComponent<player_speed_and_bend>().lap_complete();
		gameObject.SetActive(false);
		}
		
	else if(Laps_covered == total_Laps){
		finish_lane.SetActive(true);
		continue_lane.SetActive(false);
	}
	}
}
