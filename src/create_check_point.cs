/*
 * Spawns a check point clone ahead of the player after a random delay, each spawn scheduling the
 * next. got_Check_point counts pickups and shows the objective banner for 2.5 s on the pickup that
 * makes the count equal the lap target. Later pickups keep Check_point_obj_cleared true without
 * showing the banner again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spawns check points ahead of the player on a timer, counts the ones collected, and flags when
/// the lap objective is met.
/// </summary>
public class create_check_point : MonoBehaviour {
	public GameObject waypoint_parent, player, check_point_prefeb;
	public int generate_time_min_range, generate_time_max_range;
	public int check_points_for_this_lap;
	public Text check_point_got_text;
	public GameObject obj_completed;
	public Text obj_completed_text;
	int check_point_got;
	void Start () {
		readjust_gen_timer();
	}

	void gen_check_point(){
		fuel_generation.place_ahead(Instantiate(check_point_prefeb), waypoint_parent, player);
		readjust_gen_timer();
	}

	public void readjust_gen_timer(){
		CancelInvoke("gen_check_point");
		// Delays are whole seconds, from min to max minus one. Cancelling first stops an outside
		// call from stacking a second spawn.
		Invoke("gen_check_point", Random.Range(generate_time_min_range, generate_time_max_range));
	}

	public void got_Check_point(){
		check_point_got++;
		check_point_got_text.text = string.Empty + check_point_got;
		if(check_point_got == check_points_for_this_lap){
			obj_completed_text.text = "Check Point Objective";
			obj_completed.SetActive(true);
			Invoke("deactive_obj_completed", 2.5f);
		}
	}

	void deactive_obj_completed(){
		obj_completed.SetActive(false);
	}

	public bool Check_point_obj_cleared(){
		return check_point_got >= check_points_for_this_lap;
	}
}
