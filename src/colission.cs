/*
 * Reacts to the player's trigger contacts with pickups, hurdles and traffic. It updates health,
 * the shield, fuel, saved counters and animations, and reports hits to the health bar, sound and
 * speed components. Health and the shield are kept here, while fuel lives in the fueling component
 * on the parent. Once death or lap_complete_flag is set, every contact is ignored until retrive
 * restores health, fuel and the trigger collider and clears death. health_pallet must be set, by
 * get_health_bar or in the Inspector, before any damage or revive.
 */
using UnityEngine;

public class colission : MonoBehaviour {
	public int health;
	public GameObject homove_obj;
	public GameObject play_death_sound_obj;
	public bool have_shield;
	public GameObject bike;
	public GameObject biker;
	public GameObject health_pallet;
	public GameObject game_play_sound;
	public GameObject anim_obj;
	public bool death;
	public bool lap_complete_flag;
	public GameObject fuel_from_canvas;
	public GameObject del;
	public GameObject shield;
	public GameObject score_of_stunt;

	// Use this for initialization

	void Start () {
		// Starting health follows the stored "Health" upgrade: 10 or 8 when stored exactly,
		// otherwise 6, so a stored 7 still starts at 6.
		if(PlayerPrefs.GetInt("Health",6)==10){
			health=10;
		}else if(PlayerPrefs.GetInt("Health",6)==8){
			health=8;
		}else{
			health=6;
		}
		have_shield = false;
		game_play_sound = GameObject.FindWithTag("Sound");
		lap_complete_flag = false;
		death = false;
	}

	public void get_health_bar(){
		health_pallet = GameObject.FindWithTag("Health");
	}
	// Update is called once per frame
	void Update () {
	
	}

	void deactive_fuel_from_canvas(){
		fuel_from_canvas.SetActive(false);
	}
	void OnTriggerEnter(Collider obj){
		// Tags are tested in order and only the first match acts, so one contact never triggers
		// two effects.
		if(!lap_complete_flag && !death){
			//check for Revive Pickup
			if(obj.transform.tag =="Revive"){
				Destroy(obj.transform.parent.gameObject);
				PlayerPrefs.SetInt("Revive_chance", PlayerPrefs.GetInt("Revive_chance",0) + 1);
				game_play_sound.GetComponent<sounds>().play_something_got_commentry(5);
			}
			//check for Stunt
			else if(obj.transform.tag =="Stunt"){
				obj.transform.parent.gameObject.SetActive(false);
				score_of_stunt.SetActive(true);
				Invoke("deactive_Stunt_score",2);
				PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score")+50);

				// Random.Range with ints excludes the upper bound, so i is 0, 1 or 2, giving each
				// stunt clip a one in three chance.
				int i = Random.Range(0,3);
				if(i==0){
					anim_obj.GetComponent<Animation>().Play("stunt 2");
					// Cancelling first leaves a single pending stable_again timed to the new clip,
					// so an older timer cannot cut this clip short.
					CancelInvoke("stable_again");
					Invoke("stable_again",anim_obj.GetComponent<Animation>()["stunt 2"].length);
				}else  if (i==1){
					anim_obj.GetComponent<Animation>().Play("stunt 4");
					CancelInvoke("stable_again");
					Invoke("stable_again",anim_obj.GetComponent<Animation>()["stunt 4"].length);
				}
				else{
					anim_obj.GetComponent<Animation>().Play("stunt 5");
					CancelInvoke("stable_again");
					Invoke("stable_again",anim_obj.GetComponent<Animation>()["stunt 5"].length);
				}
				GameObject.Find("stunt_generator").GetComponent<stunt_prefeb_generator>().reset_position();
				game_play_sound.GetComponent<sounds>().play_something_got_commentry(9);
			}
			//check for Boost
			else if(obj.transform.tag =="Boost"){
				Destroy(obj.transform.parent.gameObject);
				PlayerPrefs.SetInt("boost_motion",PlayerPrefs.GetInt("boost_motion",0)+1);
				game_play_sound.GetComponent<sounds>().play_something_got_commentry(6);
				this.gameObject.GetComponent<swipe>().got_boost_pickup();
				PlayerPrefs.SetInt("no_more_boost",1);
			}
			//check for Slow_motion 
			else if(obj.transform.tag == "Slow_motion"){
				Destroy(obj.transform.parent.gameObject);
				PlayerPrefs.SetInt("slow_motion",PlayerPrefs.GetInt("slow_motion",0)+1);
				game_play_sound.GetComponent<sounds>().play_something_got_commentry(6);
				this.gameObject.GetComponent<swipe>().got_slowmotion_pickup();
				PlayerPrefs.SetInt("no_more_slowmotion",1);
			}
			//check for Check_point
			else if(obj.transform.tag=="Check_point"){
				Destroy(obj.transform.parent.gameObject);
				GameObject.Find("create_check_point").GetComponent<create_check_point>().got_Check_point();
				game_play_sound.GetComponent<sounds>().play_something_got_commentry(0);
			}

			//check for fuel
			else if(obj.transform.tag =="Fuel"){
				// Each fuel contact adds 0.1 only while fuel is below 1, so a tank at 0.95 ends at
				// 1.05.
				if(this.gameObject.transform.parent.GetComponent<fueling>().fuel_amount <1){
					this.gameObject.transform.parent.GetComponent<fueling>().fuel_amount +=0.1f;
				}
				// The refuel popup and its sound start only while the popup is hidden, and it
				// hides after the fueling clip's length, so back-to-back pickups don't restart it.
				if(!fuel_from_canvas.activeInHierarchy){
					fuel_from_canvas.SetActive(true);
					play_death_sound_obj.GetComponent<sounds>().play_something_got_commentry(4);
					Invoke("deactive_fuel_from_canvas",fuel_from_canvas.GetComponent<Animation>()["fueling"].length);
				}
			}

			//check for shield 
			else if(obj.transform.tag == "Shield"){
				Destroy(obj.transform.parent.gameObject);
				// The shield absorbs exactly one hurdle or traffic hit, after which both the flag
				// and its visual are cleared.
				have_shield = true;
				shield.SetActive(true);
				play_death_sound_obj.GetComponent<sounds>().play_something_got_commentry(3);
			}
			//check for health add pickup
			else if(obj.transform.tag=="Health_pack"){
				// The cap is the raw stored "Health" value, not the mapped start value; at the cap
				// the pack is left in place.
				if(health < PlayerPrefs.GetInt("Health",6)){
					Destroy(obj.transform.parent.gameObject);
					GameObject.FindWithTag("Health").GetComponent<deaactive_health_patch>().inc_health();
					health++;
					play_death_sound_obj.GetComponent<sounds>().play_something_got_commentry(2);
				}
			}
			//check for star
			else if(obj.transform.tag == "Star"){
				Destroy(obj.transform.parent.gameObject);
				GameObject.Find("Stars").GetComponent<Stars_handler>().got_Star();
				play_death_sound_obj.GetComponent<sounds>().play_something_got_commentry(1);
			}
			//check for static hurdle
			else if(obj.transform.tag == "Static_hurdle"){
				// Without a shield, a static hurdle kills at once whatever health remains and
				// empties the whole bar.
				if(!have_shield){
					//haptic feedback
					Vibration.Vibrate(100);
					health = 0;
					
					health_pallet.GetComponent<deaactive_health_patch>().dec_health_complete();
					play_death_sound_obj.GetComponent<sounds>().play_player_action_sound(1);
					anim_obj.GetComponent<Animation>().Play("death");
					CancelInvoke("stable_again");
					this.gameObject.GetComponent<player_speed_and_bend>().death();
					death =true;
				}else{
					play_death_sound_obj.GetComponent<sounds>().play_player_action_sound(0);
					Vibration.Vibrate(100);
					have_shield = false;
					shield.SetActive(false);
				}
			}

			//check for ney moving traffic
			else if(obj.transform.parent.parent.tag!=null && obj.transform.parent.parent.tag=="Traffic"){
				if(!have_shield){
					Vibration.Vibrate(100);

					// Each traffic hit costs one point: starting from 6, the sixth unshielded hit
					// reaches 0 and takes the death branch.
					health--;
					health_pallet.GetComponent<deaactive_health_patch>().dec_health_by_one();
					if(health>0){
						play_death_sound_obj.GetComponent<sounds>().play_player_action_sound(0);
						anim_obj.GetComponent<Animation>().Play("dangle");
						CancelInvoke("stable_again");
						Invoke("stable_again",anim_obj.GetComponent<Animation>()["dangle"].length);
						// The struck vehicle stops turning, snaps its rotation to zero and plays
						// its own death clip. Only when the player survives does Select_bike on
						// its parent run invoked_func.
						obj.gameObject.GetComponent<Show_turning_heavy>().enabled = false;
						obj.transform.localEulerAngles = Vector3.zero;
						obj.transform.FindChild("heavy").gameObject.GetComponent<Animation>().Play("death");
						obj.transform.parent.GetComponent<Select_bike>().invoked_func();
					}else if(health <=0){
						death = true;
						play_death_sound_obj.GetComponent<sounds>().play_player_action_sound(1);
						anim_obj.GetComponent<Animation>().Play("death");
						CancelInvoke("stable_again");
						this.gameObject.GetComponent<player_speed_and_bend>().death();
						obj.gameObject.GetComponent<Show_turning_heavy>().enabled = false;
						obj.transform.localEulerAngles = Vector3.zero;
						obj.transform.FindChild("heavy").gameObject.GetComponent<Animation>().Play("death");
					}
				}else{
					shield.SetActive(false);
					Vibration.Vibrate(100);
					have_shield = false;
				}
			}

		}
	}
	/// <summary>
	/// Returns the rider to the running loop; it is scheduled after stunt, dangle and restart
	/// clips.
	/// </summary>
	void stable_again(){
		anim_obj.GetComponent<Animation>().Play("slow_run");
	}
	public void play_retrive_anim(){
		// With fuel left, the rider climbs back on at 1.5 times clip speed; an empty tank plays
		// the stop clip instead.
		if(this.gameObject.transform.parent.GetComponent<fueling>().fuel_amount>0){
			anim_obj.GetComponent<Animation>()["back_to_bike"].speed =1.5f;
			anim_obj.GetComponent<Animation>().Play("back_to_bike");
		}else{
			anim_obj.GetComponent<Animation>().Play("stop_run");
		}
	}
	/// <summary>
	/// Restarts the run after a revive. Health is remapped as in Start, the tank is refilled and
	/// fueling is re-enabled because it disables itself on empty. The collider returns to trigger
	/// mode, which fueling switches off on its first child when fuel runs out.
	/// </summary>
	public void retrive(){
		anim_obj.GetComponent<Animation>().Play("start_run");
		health_pallet.GetComponent<deaactive_health_patch>().reset_health();
		if(PlayerPrefs.GetInt("Health",6)==10){
			health=10;
		}else if(PlayerPrefs.GetInt("Health",6)==8){
			health=8;
		}else{
			health=6;
		}
		death = false;
		this.gameObject.transform.parent.GetComponent<fueling>().fuel_amount =1.0f;
		this.gameObject.transform.parent.GetComponent<fueling>().enabled = true;
		this.gameObject.GetComponent<player_speed_and_bend>().alive_again();
		this.gameObject.GetComponent<BoxCollider>().isTrigger = true;
		Invoke("stable_again",anim_obj.GetComponent<Animation>()["start_run"].length);
	}

	void deactive_Stunt_score(){
		score_of_stunt.SetActive(false);
	}

}
