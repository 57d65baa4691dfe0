using UnityEngine;

/// <summary>
/// On the prize wheel: while play_tik_tik_sound is true, plays the tick clip each time the wheel
/// passes a segment.
/// </summary>
public class play_tik_tik : MonoBehaviour {
	public bool play_tik_tik_sound;
	public AudioClip tik;
	public int segments;
	int last_segment;

	void Update () {
		int segment = (int)(transform.localEulerAngles.z / (360f / segments));
		if (play_tik_tik_sound && segment != last_segment) {
			gameObject.GetComponent<AudioSource>().clip = tik;
			gameObject.GetComponent<AudioSource>().Play();
		}
		last_segment = segment;
	}
}
