/*
 * Shows a passing biker whose looks are chosen at random. On the first Update it hides itself and
 * schedules reset after invoke_time. While Start_bg is active, each reset shows the object, sets
 * its sound from the Sound preference, picks textures and one of two headings with a matching
 * animation, and reschedules itself 20 seconds later. not_to_invoke cancels the pending reset.
 */
using UnityEngine;

public class set_texture_of_bike_and_deactive_when_anim_complete : MonoBehaviour {
	public bool player_is_heavy;
	public GameObject bike;
	public GameObject biker;
	public Texture[] bike_texture;
	public Texture[] biker_texture;
	public float invoke_time;
	public string[] anim_names;
	public GameObject Start_bg;
	/// <summary>
	/// initialize stays true, so showing the object again in reset does not rerun start.
	/// </summary>
	public bool initialize;
	// Use this for initialization
	void start () {
		gameObject.SetActive (false);
		Invoke ("reset", invoke_time);
	}
	
	// Update is called once per frame
	void Update () {
	if (!initialize) {
			initialize=true;
			start ();
		}
	}

	public void not_to_invoke(){
		CancelInvoke ("reset");
	}

	void reset(){
		// When Start_bg is inactive, nothing is rescheduled, so the cycle ends.
		if (Start_bg.activeInHierarchy) {
			gameObject.SetActive (true);
			if (PlayerPrefs.GetInt ("Sound", 0) == 0) {
				gameObject.GetComponent<AudioSource> ().enabled = true;
			} else {
				gameObject.GetComponent<AudioSource> ().enabled = false;		
			}
			int ran_num;
			// The integer Random.Range excludes its maximum. A heavy player takes bike textures 5
			// to 9 and others take 0 to 4, so bike_texture needs ten entries.
			if (player_is_heavy) {
				ran_num = Random.Range (5, 10);			
			} else {
				ran_num = Random.Range (0, 5);
			}
			bike.GetComponent<Renderer> ().material.mainTexture = bike_texture [ran_num];
			ran_num = Random.Range (0, 10);
			biker.GetComponent<Renderer> ().material.mainTexture = biker_texture [ran_num];
			// Heading 12 degrees plays anim_names[0], and heading 8 degrees plays anim_names[1].
			ran_num = Random.Range (0, 2);
			if (ran_num == 0) {
				transform.eulerAngles = new Vector3 (0.0f, 12.0f, 0.0f);
			} else {
				transform.eulerAngles = new Vector3 (0.0f, 8.0f, 0.0f);
			}
			GetComponent<Animation> ().Play (anim_names [ran_num]);
			Invoke ("reset", 20.0f);
		}
	}
}
