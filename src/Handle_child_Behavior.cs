/*
 * Skins the rider model and sets its fuel drain rate from the stored "Player" choice as the scene
 * wakes, then forwards left and right button presses to the swipe component on that model. Awake
 * switches the model on before any of its children are looked up.
 */
using UnityEngine;

public class Handle_child_Behavior : MonoBehaviour {
	public GameObject heavy;
	public Texture[] bike_texture;
	public Texture[] biker_texture;
	/// <summary>
	/// Set true in Awake and never cleared in this class, so both swap methods forward every press.
	/// </summary>
	bool player_is_heavy;
	public bool at_intro;

	void Awake(){
		player_is_heavy = true;
		heavy.SetActive(true);
		// Choices 2 to 5 use texture index choice minus one. For example, choice 3 uses index 2
		// and the faster drain of 0.015. Any other stored value, including the default 0, falls
		// through to index 0.
		if(PlayerPrefs.GetInt("Player",0)==5){
			heavy.transform.FindChild("heavy_parnt/heavy/bike_crb").GetComponent<Renderer>().material.mainTexture = bike_texture[4];
			heavy.transform.FindChild("heavy_parnt/heavy/biker-v3").GetComponent<Renderer>().material.mainTexture = biker_texture[4];
			// In the intro scene the fueling component is never looked up or changed.
			if(!at_intro){
				this.gameObject.GetComponent<fueling>().fuel_consuption = 0.0135f;
			}
		}
		else  if(PlayerPrefs.GetInt("Player",0)==4){
			heavy.transform.FindChild("heavy_parnt/heavy/bike_crb").GetComponent<Renderer>().material.mainTexture = bike_texture[3];
			heavy.transform.FindChild("heavy_parnt/heavy/biker-v3").GetComponent<Renderer>().material.mainTexture = biker_texture[3];
			if(!at_intro){
				this.gameObject.GetComponent<fueling>().fuel_consuption = 0.0135f;
			}
		}
		else  if(PlayerPrefs.GetInt("Player",0)==3){
			heavy.transform.FindChild("heavy_parnt/heavy/bike_crb").GetComponent<Renderer>().material.mainTexture = bike_texture[2];
			heavy.transform.FindChild("heavy_parnt/heavy/biker-v3").GetComponent<Renderer>().material.mainTexture = biker_texture[2];
			if(!at_intro){
				this.gameObject.GetComponent<fueling>().fuel_consuption = 0.015f;
			}
		}
		else  if(PlayerPrefs.GetInt("Player",0)==2){
			heavy.transform.FindChild("heavy_parnt/heavy/bike_crb").GetComponent<Renderer>().material.mainTexture = bike_texture[1];
			heavy.transform.FindChild("heavy_parnt/heavy/biker-v3").GetComponent<Renderer>().material.mainTexture = biker_texture[1];
			if(!at_intro){
				this.gameObject.GetComponent<fueling>().fuel_consuption = 0.0135f;
			}
		}
		else{
			// No drain rate is written in this branch, so fueling keeps whatever value it already
			// holds.
			heavy.transform.FindChild("heavy_parnt/heavy/bike_crb").GetComponent<Renderer>().material.mainTexture = bike_texture[0];
			heavy.transform.FindChild("heavy_parnt/heavy/biker-v3").GetComponent<Renderer>().material.mainTexture = biker_texture[0];
		}
	}
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	}
	public void swap_left(){
		if(player_is_heavy)
			heavy.GetComponent<swipe>().move_left_btn();
	}
	public void swap_right(){
		if(player_is_heavy)
			heavy.GetComponent<swipe>().move_right_btn();
	}

}
