using UnityEngine;

/// <summary>
/// Plays the start animation at 0.9 speed, then either runs the level 1 camera sequence or starts
/// the slow run.
/// </summary>
public class player_intro_anim : MonoBehaviour {
	public GameObject anim_obj,cam_follow;
	public GameObject intro_gameplay_switcher_obj;
	public bool level_1_intro;
	// Use this for initialization
	void Start () {
		if (level_1_intro) {
			anim_obj.GetComponent<Animation> () ["start"].speed = 0.9f;
			anim_obj.GetComponent<Animation> ().Play ("start");
			// length is at speed 1; at 0.9 the clip takes about 11% longer, so the next step waits
			// length / speed for it to end.
			Invoke ("move_cam_follow", anim_obj.GetComponent<Animation> () ["start"].length / anim_obj.GetComponent<Animation> () ["start"].speed);		
		} else {
			anim_obj.GetComponent<Animation> () ["start"].speed = 0.9f;
			anim_obj.GetComponent<Animation> ().Play ("start");
			Invoke ("start_move", anim_obj.GetComponent<Animation> () ["start"].length / anim_obj.GetComponent<Animation> () ["start"].speed);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void start_move(){
		anim_obj.GetComponent<Animation> ().Play ("slow_run");
	}

	/// <summary>
	/// Level 1 sequence: side camera for 1.5 s, then the boom_boom animation for 1.5 s, then
	/// gameplay.
	/// </summary>
	void move_cam_follow(){
		cam_follow.transform.localPosition = new Vector3 (-15.0f, 0.0f, 15.0f);	
		cam_follow.transform.localEulerAngles = new Vector3 (0.0f, 20.0f, 0.0f);
		Invoke ("boom_boom_anim", 1.5f);
	}
	
	void boom_boom_anim(){
		cam_follow.transform.localPosition = Vector3.zero;	
		cam_follow.transform.localEulerAngles = new Vector3 (0.0f, 270.0f, 0.0f);
		anim_obj.GetComponent<Animation> ().Play ("boom_boom");
		Invoke ("Load", 1.5f);
	}

	void Load(){
		intro_gameplay_switcher_obj.GetComponent<handle_intro_and_play> ().Swtich_play_intro ();
	}
}
