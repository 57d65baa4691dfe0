/*
 * Runs one-time tutorials on touch devices. After 15 seconds it freezes time and shows the boost
 * help, which also grants 2 revive chances and 3 uses each of boost and slow motion. An upward
 * swipe dismisses it and schedules the slow-motion help 8 seconds later, and a downward swipe
 * dismisses that help. PlayerPrefs flags record what has been seen, and each pallet shows once its
 * help has been seen.
 */
using UnityEngine;

public class help_boost_slowdown : MonoBehaviour {
	public GameObject play_cat;
	public GameObject help_cat_main;
	public GameObject[] help_nested_cats;
	private Vector2 start_point,end_point,current_swipe_dir;
	public int swape_distt;
	public GameObject boost_pallet, slow_down_pallet;
	/// <summary>
	/// This is true only when the boost help is scheduled. In that case the slow-motion help comes
	/// from the upward-swipe dismissal instead of its own 25-second timer.
	/// </summary>
	private bool flag;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("play_help_boost_motion",0) == 0) {
			boost_pallet.SetActive (false);
			Invoke ("boost_motion_help", 15.0f);
			flag = true;
		} else {
			boost_pallet.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("play_help_slow_motion",0) == 0) {
			slow_down_pallet.SetActive (false);
			if (!flag){
				Invoke ("slow_motion_help", 25.0f);
			}
		} else {
			slow_down_pallet.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touches.Length > 0) {
			Touch t = Input.GetTouch(0);
			if (t.phase == TouchPhase.Began) {
				start_point = new Vector2(t.position.x, t.position.y);
			}
			if (t.phase == TouchPhase.Moved) {
				end_point = new Vector2(t.position.x, t.position.y);
				current_swipe_dir = end_point - start_point;
				// A swipe counts only when it is longer than swape_distt pixels and more vertical
				// than horizontal. For example, (100,100) to (120,300) has length about 201, with
				// |dx| of 20 under |dy| of 200, so it counts as upward.
				if (current_swipe_dir.magnitude > swape_distt && Mathf.Abs(end_point.x - start_point.x) < Mathf.Abs(end_point.y - start_point.y)) {
					if (end_point.y > start_point.y) {
						// Moved fires on many frames. The activeInHierarchy check makes the
						// dismissal happen only once.
						if (help_nested_cats[0].activeInHierarchy){
							help_cat_main.SetActive(false);
							help_nested_cats[0].SetActive(false);
							Invoke("slow_motion_help",8.0f);
							Time.timeScale = 1.0f;
						}
					} else {
						if (help_nested_cats[1].activeInHierarchy){
							help_cat_main.SetActive(false);
							help_nested_cats[1].SetActive(false);
							Time.timeScale = 1.0f;
						}
					}
				}
			}
		}
	}

	void boost_motion_help(){
		if (play_cat.activeInHierarchy) {
			PlayerPrefs.SetInt ("play_help_boost_motion",1);
			help_cat_main.SetActive(true);
			help_nested_cats[0].SetActive(true);
			boost_pallet.SetActive(true);
			PlayerPrefs.SetInt("Revive_chance", PlayerPrefs.GetInt("Revive_chance", 0)+2);
			PlayerPrefs.SetInt("boost_motion", PlayerPrefs.GetInt("boost_motion", 0)+3);
			PlayerPrefs.SetInt("slow_motion", PlayerPrefs.GetInt("slow_motion", 0)+3);
			PlayerPrefs.SetInt("no_more_boost",1);
			PlayerPrefs.SetInt("no_more_slowmotion",1);
			// A time scale of 0 freezes gameplay, but Update still runs, so the dismissing swipe
			// can restore it.
			Time.timeScale = 0.0f;
		} else {
			// If play_cat is not active, the help is retried every 2 seconds until it is.
			Invoke ("boost_motion_help",2.0f);
		}
	}
	
	void slow_motion_help(){
		if (play_cat.activeInHierarchy) {
			PlayerPrefs.SetInt ("play_help_slow_motion",1);
			help_cat_main.SetActive(true);
			help_nested_cats[1].SetActive(true);
			slow_down_pallet.SetActive(true);
			Time.timeScale = 0.0f;
		} else {
			Invoke ("slow_motion_help",2.0f);
		}
	}
}
