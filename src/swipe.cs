using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the Player object. Moves the bike between the three lanes by buttons and sideways swipes; a
/// swipe up spends a boost and a swipe down a slow motion.
/// </summary>
public class swipe : MonoBehaviour {
	public int swape_distt;
	public float boost_speed, boost_time;
	public float slow_motion_scale, slow_motion_time;
	public Text boost_count_text, slow_motion_count_text;
	float[] lanes = { -14.5f, 0f, 14.5f };
	int lane = 1;
	Vector2 start_point;
	bool swiped;

	void Update () {
		if (Input.touches.Length > 0) {
			Touch t = Input.GetTouch(0);
			if (t.phase == TouchPhase.Began) {
				start_point = t.position;
				swiped = false;
			}
			// One action per swipe, taken once it is longer than swape_distt pixels, and none while
			// the game is frozen (help, pause, death or level complete screens).
			Vector2 dir = t.position - start_point;
			if (t.phase == TouchPhase.Moved && !swiped && Time.timeScale > 0 && dir.magnitude > swape_distt) {
				swiped = true;
				if (Mathf.Abs(dir.x) > Mathf.Abs(dir.y)) {
					if (dir.x > 0)
						move_right_btn();
					else
						move_left_btn();
				} else if (dir.y > 0) {
					boost();
				} else {
					slow_motion();
				}
			}
		}
		// The pallets always show what PlayerPrefs holds, also after a use or the help's grant.
		show_counts();
	}

	public void move_left_btn(){
		if (lane > 0) {
			lane--;
			transform.localPosition = new Vector3(lanes[lane], transform.localPosition.y, transform.localPosition.z);
		}
	}

	public void move_right_btn(){
		if (lane < 2) {
			lane++;
			transform.localPosition = new Vector3(lanes[lane], transform.localPosition.y, transform.localPosition.z);
		}
	}

	void boost(){
		if (PlayerPrefs.GetInt("boost_motion", 0) > 0) {
			PlayerPrefs.SetInt("boost_motion", PlayerPrefs.GetInt("boost_motion", 0) - 1);
			gameObject.GetComponent<player_speed_and_bend>().straight_speed += boost_speed;
			Invoke("end_boost", boost_time);
		}
	}

	void end_boost(){
		gameObject.GetComponent<player_speed_and_bend>().straight_speed -= boost_speed;
	}

	void slow_motion(){
		if (PlayerPrefs.GetInt("slow_motion", 0) > 0) {
			PlayerPrefs.SetInt("slow_motion", PlayerPrefs.GetInt("slow_motion", 0) - 1);
			Time.timeScale = slow_motion_scale;
			CancelInvoke("end_slow_motion");
			// Timed in scaled time, so it lasts slow_motion_time / slow_motion_scale real seconds.
			Invoke("end_slow_motion", slow_motion_time);
		}
	}

	void end_slow_motion(){
		Time.timeScale = 1f;
	}

	public void got_boost_pickup(){
		show_counts();
	}

	public void got_slowmotion_pickup(){
		show_counts();
	}

	void show_counts(){
		boost_count_text.text = string.Empty + PlayerPrefs.GetInt("boost_motion", 0);
		slow_motion_count_text.text = string.Empty + PlayerPrefs.GetInt("slow_motion", 0);
	}
}
