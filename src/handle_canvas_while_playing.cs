/*
 * Runs the in-play interface, switching between the play, pause, revive, death and level-result
 * panels. It freezes or restores Time.timeScale and audio volume, and shows or hides banners and
 * ads through AdsManager. The static instance is set in Start for other code to reach. After a
 * death, show_retrive_pallet stamps the real time and Update keeps calling reterive while the
 * revive panel is up. The player then either spends a stored revive chance through alive_Again,
 * which calls retrive on the player's colission component, or lets the timer run out so
 * death_of_player freezes the game.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class handle_canvas_while_playing : MonoBehaviour {
	public GameObject play_mode;
	public GameObject pause_mode;
	public GameObject death_mode;
	public GameObject level_complete_mode;
	public GameObject next_level_btn;
	public GameObject Star_obj_complete;
	public GameObject Star_obj_failed;
	public GameObject chkpoint_obj_complete;
	public GameObject chkpoint_obj_failed;
	public GameObject level_complete_texture;
	public GameObject level_fail_texture;
	public Text score_pause;
	public Text score_death;
	public Text score_lev_complete;
	public Text veh_crossed_pause;
	public Text veh_crossed_death;
	public Text veh_crossed_lev_complete;
	public Text death_message;
	private float death_hapned_at;
	public GameObject player_obj_to_retrive;
	public GameObject Revive_pallet;
	public Text revive_chances;
	public GameObject Revive_inap_pallet;
	public Image Revive_bar;
	public Text loading_video_text;
	public bool offer_inap;
	public static handle_canvas_while_playing instance;
	// Use this for initialization
	void Start () {
		instance = this;
		play_mode.SetActive(false);
		pause_mode.SetActive(false);
		death_mode.SetActive(false);
		level_complete_mode.SetActive(false);
		// A stored "Sound" of 0 means sound on; any other value mutes.
		if(PlayerPrefs.GetInt("Sound",0)==0){
			AudioListener.volume = 1;
		}else{
			AudioListener.volume = 0;
		}

		AdsManager.Instance.hideBanner();
	
	}
	void Update(){
		// Escape toggles pause while the play or pause panel shows; otherwise it declines the
		// revive offer if that panel is open.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(play_mode.activeInHierarchy ||pause_mode.activeInHierarchy){
				Pause_resume();
			}
			else if(Revive_inap_pallet.activeInHierarchy){
				revive_inap_purchase_no();
			}
		}
		if(Revive_pallet.activeInHierarchy){
			reterive();
		}
	}

	public void closeRevivePanel()
	{
		Revive_inap_pallet.SetActive(false);
	}

	void OnApplicationFocus(bool hasfocus){
		// After a rewarded video sets VideoShowed, regaining focus clears the flag and closes the
		// revive offer panel; no revive is granted here.
		if(hasfocus && PlayerPrefs.GetInt("VideoShowed")==1 && Revive_inap_pallet.activeInHierarchy){
			PlayerPrefs.SetInt("VideoShowed",0);
			Revive_inap_pallet.SetActive(false);
		}
	}

	public void Pause_resume(){
		// The current timeScale decides the direction: exactly 1 pauses, and any other value
		// resumes and sets it back to 1.
		if(Time.timeScale==1){
			if(PlayerPrefs.GetInt("adfree",0)==0){
				show_ads();
			}
			Time.timeScale=0;
			AudioListener.volume = 0;
			play_mode.SetActive(false);
			pause_mode.SetActive(true);
			score_pause.text = "" + PlayerPrefs.GetInt("Score",0);
			veh_crossed_pause.text = "" + set_forward_if_crossed_by_player.vehicle_crossed;
			AdsManager.Instance.showBanner();
			AdsManager.Instance.UniversalAd();
		}else{
			// Resume restores volume only when the sound setting is on, because pausing forced it
			// to 0.
			if(PlayerPrefs.GetInt("Sound",0)==0){
				AudioListener.volume = 1;
			}
			Time.timeScale=1;
			play_mode.SetActive(true);
			pause_mode.SetActive(false);
			AdsManager.Instance.hideBanner();
		}
	}

	public void ShowVideo(){
		PlayerPrefs.SetInt("VideoShowed",1);
		AdsManager.Instance.ShowRewardedUnityADS();
		StartCoroutine("loading_video");
	}

	/// <summary>
	/// The counter rises by 0.05 per yield, so the wait spans about 142 frames rather than a fixed
	/// time, and every branch shows the same text. Afterwards a not-found message shows for one
	/// second of scaled time and is then cleared.
	/// </summary>
	IEnumerator loading_video(){
		float i=0;
		show_loading_text("Loading...");
		while(i<7.1f){
			if(i>0.1f && i<0.5f){
				show_loading_text("Loading...");
			}else if(i>0.5f && i<1){
				show_loading_text("Loading...");
			}
			else if(i>1 && i<1.5f){
				show_loading_text("Loading...");
			}
			else if(i>1.5f && i<2){
				show_loading_text("Loading...");
			}
			else if(i>2 && i<2.5f){
				show_loading_text("Loading...");
			}
			else if(i>2.5f && i<3){
				show_loading_text("Loading...");
			}
			else if(i>3 && i<3.5f){
				show_loading_text("Loading...");
			}
			else if(i>3.5f && i<4){
				show_loading_text("Loading...");
			}
			else if(i>4.5f && i<5){
				show_loading_text("Loading...");
			}
			else if(i>5 && i<5.5f){
				show_loading_text("Loading...");
			}
			else if(i>5.5f && i<6){
				show_loading_text("Loading...");
			}
			else if(i>6.5f && i<7){
				show_loading_text("Loading...");
			}
			i+=0.05f;
			yield return new WaitForSeconds(0f);
		}
		show_loading_text("    Video Not found!");
		yield return new WaitForSeconds(1f);
		show_loading_text("");
	}

	void show_loading_text(string text){
		// Unity's bool conversion skips the write when the text field is unassigned or destroyed.
		if(loading_video_text){
			loading_video_text.text = text;
		}
	}

	void show_ads(){

	}

	void death_of_player(){
		if(PlayerPrefs.GetInt("adfree",0)==0){

		}
		death_mode.SetActive(true);
		score_death.text = "" + PlayerPrefs.GetInt("Score",0);
		veh_crossed_death.text = "" + set_forward_if_crossed_by_player.vehicle_crossed;
		AdsManager.Instance.showBanner();
		AdsManager.Instance.UniversalAd();
		Time.timeScale=0;
	}
	public void level_complete(){
		if(PlayerPrefs.GetInt("adfree",0)==0){
		}
		level_complete_texture.SetActive(true);
		level_fail_texture.SetActive(false);
		// The level number is the scene name's last character minus 48, the code of '0', plus one.
		// Scene "level_3" gives 51 - 48 + 1 = 4 and unlocks level_4.
		int cur_level = Application.loadedLevelName[Application.loadedLevelName.Length-1];
		cur_level-=48;
		cur_level+=1;
		PlayerPrefs.SetInt("level_"+cur_level,1);
		// A full completion also grants one boost and one slow-motion charge.
		PlayerPrefs.SetInt("boost_motion",PlayerPrefs.GetInt("boost_motion",0) + 1);
		PlayerPrefs.SetInt("slow_motion",PlayerPrefs.GetInt("slow_motion",0) + 1);
		play_mode.SetActive(false);
		level_complete_mode.SetActive(true);
		next_level_btn.SetActive(true);
		chkpoint_obj_complete.SetActive(true);
		Star_obj_complete.SetActive(true);
		score_lev_complete.text = "" + PlayerPrefs.GetInt("Score",0);
		veh_crossed_lev_complete.text = "" + set_forward_if_crossed_by_player.vehicle_crossed;
		AdsManager.Instance.showBanner();
		AdsManager.Instance.UniversalAd();
		Time.timeScale=0;
	}
	/// <summary>
	/// The three partial results show the fail art, hide the next-level button and unlock nothing.
	/// They differ only in which star and checkpoint markers appear as failed.
	/// </summary>
	public void level_complete_without_stars_obj(){
		if(PlayerPrefs.GetInt("adfree",0)==0){
		}
		level_complete_texture.SetActive(false);
		level_fail_texture.SetActive(true);
		play_mode.SetActive(false);
		level_complete_mode.SetActive(true);
		next_level_btn.SetActive(false);
		chkpoint_obj_complete.SetActive(true);
		Star_obj_failed.SetActive(true);
		score_lev_complete.text = "" + PlayerPrefs.GetInt("Score",0);
		veh_crossed_lev_complete.text = "" + set_forward_if_crossed_by_player.vehicle_crossed;
		AdsManager.Instance.showBanner();
		AdsManager.Instance.UniversalAd();
		Time.timeScale=0;
	}
	public void level_complete_without_checkpoint_obj(){
		if(PlayerPrefs.GetInt("adfree",0)==0){
		}
		level_complete_texture.SetActive(false);
		level_fail_texture.SetActive(true);
		play_mode.SetActive(false);
		level_complete_mode.SetActive(true);
		next_level_btn.SetActive(false);
		chkpoint_obj_failed.SetActive(true);
		Star_obj_complete.SetActive(true);
		score_lev_complete.text = "" + PlayerPrefs.GetInt("Score",0);
		veh_crossed_lev_complete.text = "" + set_forward_if_crossed_by_player.vehicle_crossed;
		AdsManager.Instance.showBanner();
		AdsManager.Instance.UniversalAd();
		Time.timeScale=0;
	}
	public void level_complete_without_both_obj(){
		if(PlayerPrefs.GetInt("adfree",0)==0){
		}
		level_complete_texture.SetActive(false);
		level_fail_texture.SetActive(true);
		play_mode.SetActive(false);
		level_complete_mode.SetActive(true);
		next_level_btn.SetActive(false);
		chkpoint_obj_failed.SetActive(true);
		Star_obj_failed.SetActive(true);
		score_lev_complete.text = "" + PlayerPrefs.GetInt("Score",0);
		veh_crossed_lev_complete.text = "" + set_forward_if_crossed_by_player.vehicle_crossed;
		AdsManager.Instance.showBanner();
		AdsManager.Instance.UniversalAd();
		Time.timeScale=0;
	}

	public void reset(){
		global_variable_during_play_mode.reset();
		// timeScale persists across scene loads, so it is set back to 1 before the current scene
		// is reloaded.
		Time.timeScale=1;
		if(PlayerPrefs.GetInt("Sound",0)==0){
			AudioListener.volume = 1;
		}
		Application.LoadLevel(Application.loadedLevelName);
		AdsManager.Instance.hideBanner();
	}
	public void move_to_menu(){
		handle_intro_and_play.ist_time = true;
		global_variable_during_play_mode.reset();
		Time.timeScale=1;
		Application.LoadLevel("menu");
	}
	public void load_next_level(){
		handle_intro_and_play.ist_time = true;
		global_variable_during_play_mode.reset();
		Time.timeScale=1;
		// Same derivation as level_complete; the next level is unlocked again just before it is
		// loaded.
		int cur_level = Application.loadedLevelName[Application.loadedLevelName.Length-1];
		cur_level-=48;
		cur_level+=1;
		PlayerPrefs.SetInt("level_"+cur_level,1);
		Application.LoadLevel("level_"+cur_level);
	}
	public void alive_Again(){
		Revive_pallet.SetActive(false);
		// A stored revive chance is spent and the player restarts at once. With none, offer_inap
		// chooses between the revive offer panel and an immediate death screen.
		if(PlayerPrefs.GetInt("Revive_chance",0)>0){
			PlayerPrefs.SetInt("Revive_chance",PlayerPrefs.GetInt("Revive_chance",0)-1);
			player_obj_to_retrive.GetComponent<colission>().retrive();
		}
		else{
			if(offer_inap){
				revive_inap();
			}else{
				revive_inap_purchase_no();
			}
		}
	}

	public void activate_play_mode(){
		play_mode.SetActive(true);
	}


	float MapInterval(float val,float srcMin,float srcMax,float dstMin,float dstMax)
	{
		// Maps val linearly with clamping at both ends: 2 seconds into the 5-second window mapped
		// from 1 to 0 gives 1 + 2 / 5 * (0 - 1) = 0.6.
		if(val>=srcMax) return dstMax; 
		if(val<=srcMin) return dstMin;
		return dstMin + (val-srcMin) / (srcMax-srcMin) * (dstMax-dstMin);
}
	public void show_retrive_pallet(string s){
		play_mode.SetActive(false);
		death_message.text = "" + s;
		Revive_pallet.SetActive(true);
		revive_chances.text =""+ PlayerPrefs.GetInt("Revive_chance",0);
		// realtimeSinceStartup is unaffected by timeScale, so the 5-second revive countdown keeps
		// its real length.
		death_hapned_at = Time.realtimeSinceStartup;
	}
	void reterive(){
		// Once 5 real seconds pass without a choice, the panel closes and the death screen is
		// shown.
		if(death_hapned_at+5>Time.realtimeSinceStartup){
			Revive_bar.fillAmount = MapInterval(Time.realtimeSinceStartup,death_hapned_at,death_hapned_at+5,1,0);
		}else{
			Revive_pallet.SetActive(false);
			death_of_player();
		}
	}

	public void revive_inap(){
		Revive_pallet.SetActive(false);
		Revive_inap_pallet.SetActive(true);
	}
	public void revive_inap_purchase_yes(){
		Revive_inap_pallet.SetActive(false);
		// The rewarded ad is requested 3 seconds later through Invoke, which counts scaled time.
		Invoke("show_rewarded_ad",3f);
	}
	public void revive_inap_purchase_no(){
		Revive_inap_pallet.SetActive(false);
		death_of_player();
	}
	void show_rewarded_ad(){
		AdsManager.Instance.ShowRewardedUnityADS();
	}
}
