/*
 * Chooses whether a scene opens on the intro or straight on gameplay. It also sets the global
 * volume from the stored Sound preference.
 */
using UnityEngine;

public class handle_intro_and_play : MonoBehaviour {
	public GameObject track;
	public GameObject intro,game_play;
	/// <summary>
	/// The flag is static, so it keeps its value across scene loads within a run. Only the first
	/// Start of the run shows the intro.
	/// </summary>
	public static bool ist_time = true;
	void Awake(){
		// A stored Sound of 0, or no stored value, means full volume. Any other value mutes the
		// game.
		if (PlayerPrefs.GetInt ("Sound", 0) == 0) {
			AudioListener.volume = 1f;		
		} else {
			AudioListener.volume = 0f;			
		}
	}
	// Use this for initialization
	void Start () {
		track.SetActive (true);
		if (ist_time) {
			intro.SetActive (true);
			game_play.SetActive (false);		
		} else {
			intro.SetActive (false);
			game_play.SetActive (true);		
		}
		ist_time = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Swtich_play_intro(){
		intro.SetActive (false);
		game_play.SetActive (true);
	}
}
