using UnityEngine;

/// <summary>
/// On the Player object, a child of the hoMove object. While the play screen shows, rides at
/// turn_speed where the path bends and straight_speed elsewhere; stops on death, an empty tank
/// and the race end.
/// </summary>
public class player_speed_and_bend : MonoBehaviour {
	public float straight_speed, turn_speed;
	// A bend is a turn of more than this many degrees between the next two path segments.
	public float bend_angle = 10f;
	public GameObject anim_obj, cam_follow;
	bool stopped;
	hoMove mover;
	void Start () {
		mover = transform.parent.GetComponent<hoMove>();
	}

	void Update () {
		if(stopped || !handle_canvas_while_playing.instance.play_mode.activeInHierarchy)
			mover.speed = 0;
		else if(bends())
			mover.speed = turn_speed;
		else
			mover.speed = straight_speed;
	}

	bool bends(){
		Transform points = mover.waypoints.transform;
		Vector3 a = points.GetChild(mover.currentPoint % points.childCount).position;
		Vector3 b = points.GetChild((mover.currentPoint + 1) % points.childCount).position;
		Vector3 c = points.GetChild((mover.currentPoint + 2) % points.childCount).position;
		float turn = Mathf.Atan2(c.x - b.x, c.z - b.z) - Mathf.Atan2(b.x - a.x, b.z - a.z);
		return Mathf.Abs(Mathf.Repeat(turn * Mathf.Rad2Deg + 180f, 360f) - 180f) > bend_angle;
	}

	public void death(){
		stopped = true;
		Invoke("offer_revive", anim_obj.GetComponent<Animation>()["death"].length);
	}

	void offer_revive(){
		gameObject.GetComponent<colission>().play_retrive_anim();
		handle_canvas_while_playing.instance.show_retrive_pallet("You crashed!");
	}

	public void out_of_fuel(){
		stopped = true;
		gameObject.GetComponent<colission>().play_retrive_anim();
		handle_canvas_while_playing.instance.show_retrive_pallet("Out of fuel!");
	}

	public void alive_again(){
		stopped = false;
		handle_canvas_while_playing.instance.activate_play_mode();
	}

	/// <summary>
	/// The same side view for 1.5 s and return that player_intro_anim uses.
	/// </summary>
	public void lap_complete_animate_cam_follow(){
		cam_follow.transform.localPosition = new Vector3 (-15.0f, 0.0f, 15.0f);
		cam_follow.transform.localEulerAngles = new Vector3 (0.0f, 20.0f, 0.0f);
		Invoke ("cam_follow_back", 1.5f);
	}

	void cam_follow_back(){
		cam_follow.transform.localPosition = Vector3.zero;
		cam_follow.transform.localEulerAngles = new Vector3 (0.0f, 270.0f, 0.0f);
	}

	/// <summary>
	/// Ends the race with the level-complete screen that fits the star and check point objectives.
	/// </summary>
	public void lap_complete(){
		stopped = true;
		gameObject.GetComponent<colission>().lap_complete_flag = true;
		bool stars = GameObject.Find("Stars").GetComponent<Stars_handler>().Stars_obj_cleared();
		bool check_points = GameObject.Find("create_check_point").GetComponent<create_check_point>().Check_point_obj_cleared();
		if(stars && check_points)
			handle_canvas_while_playing.instance.level_complete();
		else if(check_points)
			handle_canvas_while_playing.instance.level_complete_without_stars_obj();
		else if(stars)
			handle_canvas_while_playing.instance.level_complete_without_checkpoint_obj();
		else
			handle_canvas_while_playing.instance.level_complete_without_both_obj();
	}
}
