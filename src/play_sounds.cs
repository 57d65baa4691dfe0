/*
 * Plays four clips in turn through this object's single AudioSource, each at its own delay from
 * invoke_timers. Both arrays need at least four entries. Each callback replaces the clip and calls
 * Play, so a clip that starts while another is still playing cuts the earlier one off.
 */
using UnityEngine;

public class play_sounds : MonoBehaviour {
public float []invoke_timers;
public AudioClip []clips_to_play;
	// Use this for initialization
	void Start () {
	Invoke("title_sound", invoke_timers[0]);
	Invoke("ixnedex_logo_sound", invoke_timers[1]);
	Invoke("typing_sound", invoke_timers[2]);
	Invoke("title_shine_line_sound", invoke_timers[3]);
	}
	
	// Update is called once per frame
	void Update () {
	}
void title_sound(){
gameObject.GetComponent<AudioSource>().clip = clips_to_play[0];
gameObject.GetComponent<AudioSource>().Play();
}
void ixnedex_logo_sound(){
gameObject.GetComponent<AudioSource>().clip = clips_to_play[1];
gameObject.GetComponent<AudioSource>().Play();
}
void typing_sound(){
gameObject.GetComponent<AudioSource>().clip = clips_to_play[2];
gameObject.GetComponent<AudioSource>().Play();
}
void title_shine_line_sound(){
gameObject.GetComponent<AudioSource>().clip = clips_to_play[3];
gameObject.GetComponent<AudioSource>().Play();
}
}
