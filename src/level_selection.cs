/*
 * Drives the level selection screen. It lazily initializes on the first Update after each opening,
 * pages through levels with debounced buttons, and cross-fades the background through
 * level_screen_fade_inout. For an unlocked level, play shows the loading view, then an
 * interstitial ad, then an asynchronous load of "Level_N", whose progress OnGUI prints.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class level_selection : MonoBehaviour {
	public static bool onceAd=false;
	public GameObject level_selection_cat,loading_cat;
	public GameObject prev_bg,next_level_btn,prev_level_btn;
	private bool initializer;
	private int level_num;
	private AsyncOperation obj;
	public UnityEngine.UI.Text loading_percent;
	public GameObject lock_panel,tap_to_continue;
	public GameObject[] lev_num;
	public GameObject[] objective;
	private level_screen_fade_inout ls;
	public bool in_test_mode;
	public int total_level;
	private bool again;
	// Use this for initialization

	void start () {
		PlayerPrefs.SetInt ("level_1", 1);
		level_selection_cat.SetActive(true);
		level_num = 1;
		lock_panel.SetActive (false);
		tap_to_continue.SetActive (true);
		enable_disable_next_prev_level_btn ();
		for (int j=0;j<lev_num.Length;j++){
			if (j==0){
				lev_num[j].SetActive (true);
				objective[j].SetActive (true);
			}else{
				lev_num[j].SetActive (false);
				objective[j].SetActive (false);
			}
		}
		ls = gameObject.GetComponent<level_screen_fade_inout>();
		ls.show_ist_level_img ();
		again = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (!initializer) {
			initializer = true;
			start ();
		}
		// Escape is ignored while the loading view is showing.
		if (Input.GetKeyDown (KeyCode.Escape) && !loading_cat.activeInHierarchy) {
			back ();		
		}
	}

	void OnGUI(){
		if (obj != null) {
			// Progress runs from 0 to 1 and is truncated to an integer percent. For example, 0.456
			// shows "45%".
			loading_percent.text = string.Empty+ (int)(obj.progress * 100f)+"%";			
		}
	}

	/// <summary>
	/// level_num is 1-based while the arrays are 0-based, so index level_num-1 is the current
	/// level. Moving from level 2 hides index 1 and shows index 2. The upper bound holds because
	/// the next button is hidden at total_level.
	/// </summary>
	public void next_level(){
		if (again) {
			again = false;
			lev_num [level_num - 1].SetActive (false);
			objective [level_num - 1].SetActive (false);
			lev_num [level_num].SetActive (true);
			objective [level_num].SetActive (true);
			ls.enabled = true;
			ls.sp_num += 1;
			level_num++;
			enable_disable_next_prev_level_btn ();
			show_lock ();
			// again blocks repeated taps for 0.35 seconds, which gives the fade time to start.
			Invoke ("invert_again", 0.35f);
		}
	}

	void invert_again(){
		again = true;
	}

	public void prev_level(){
		if (again) {
			again = false;
			lev_num [level_num - 1].SetActive (false);
			objective [level_num - 1].SetActive (false);
			lev_num [level_num - 2].SetActive (true);
			objective [level_num - 2].SetActive (true);
			ls.enabled = true;
			ls.sp_num -= 1;
			level_num--;
			enable_disable_next_prev_level_btn ();
			show_lock ();
			Invoke ("invert_again", 0.35f);
		}
	}

	void enable_disable_next_prev_level_btn (){
		// Next is hidden once level_num reaches total_level, and previous is hidden at level 1.
		if (level_num > total_level - 1) {
			next_level_btn.SetActive (false);
		} else {
			next_level_btn.SetActive (true);
		}
		if (level_num < 2) {
			prev_level_btn.SetActive (false);
		} else {
			prev_level_btn.SetActive (true);
		}
	}

	void loadlevelss(){
		obj = Application.LoadLevelAsync("Level_" + level_num);
	}

	void showADsss(){
		AdsManager.Instance.ShowInterstitail();
	}

	public void play(){
		// Test mode skips the unlock check. Otherwise the stored "level_N" value must be 1.
		if (in_test_mode) {
			menu_initializer.ist_time = false;
			level_selection_cat.SetActive (false);
			loading_cat.SetActive (true);
			// The ad is shown at 4 seconds, and the scene load starts at 8 seconds.
			Invoke ("loadlevelss", 8f);
			Invoke ("showADsss", 4f);
		} else {
			if (PlayerPrefs.GetInt ("level_" + level_num, 0) == 1) {
				menu_initializer.ist_time=false;
				level_selection_cat.SetActive (false);
				loading_cat.SetActive (true);
				Invoke ("loadlevelss", 8f);
				Invoke ("showADsss", 4f);
			}
		}
	}

	public void back(){
		gameObject.SetActive (false);
		level_selection_cat.SetActive (false);
		prev_bg.SetActive (true);
		// Resetting sp_num and initializer makes the next opening start again at level 1 with its
		// picture.
		ls.sp_num = 0;
		initializer = false;
	}

	void show_lock(){
		if (PlayerPrefs.GetInt ("level_" + level_num, 0) == 0) {
			lock_panel.SetActive (true);
			tap_to_continue.SetActive (false);
		} else {
			lock_panel.SetActive (false);
			tap_to_continue.SetActive (true);
		}
	}
}
