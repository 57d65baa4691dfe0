/*
 * Fades a UI image toward opaque black at change alpha per second. Once alpha reaches 1, it asks
 * handle_intro_and_play to switch from the intro to gameplay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class fadin : MonoBehaviour {
	private float a;
	public float change;
	public GameObject intro_level_switch_obj;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		a = gameObject.GetComponent<Image>().color.a;
		if (a < 1.0f) {
			a += change*Time.deltaTime;
		}else {
			// This runs on every frame while alpha stays at or above 1, so the switch repeats each
			// frame.
			Load();
		}
		gameObject.GetComponent<Image>().color = new Color (0, 0, 0, a);
	}

	void Load(){
		intro_level_switch_obj.GetComponent<handle_intro_and_play> ().Swtich_play_intro ();
	}

}
