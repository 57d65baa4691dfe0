using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The daily prize wheel. A spin turns the wheel to the target angle in rotation, slowing down,
/// behind a transparent cover that keeps taps off; when it stops, the prize of the segment under
/// the pointer is added to the Score.
/// </summary>
public class rotate_wheel : MonoBehaviour {
	public float rotation;
	public GameObject transparent_image;
	// One prize a segment, counted from the pointer against the turn.
	public int[] prizes;
	public Text prize_text;
	public float slow_down;
	float angle;
	bool spinning;

	public void activate_transparent_image(float target){
		rotation = target;
		angle = transform.localEulerAngles.z;
		transparent_image.SetActive(true);
		spinning = true;
	}

	void Update () {
		if (spinning) {
			// Covers a fixed share of what is left each second, so the wheel slows as it nears the
			// target.
			angle = Mathf.Lerp(angle, rotation, slow_down * Time.deltaTime);
			if (Mathf.Abs(rotation - angle) < 1f) {
				angle = rotation;
				stop();
			}
			transform.localEulerAngles = new Vector3(0f, 0f, angle);
		}
	}

	void stop(){
		spinning = false;
		transparent_image.SetActive(false);
		gameObject.GetComponent<play_tik_tik>().play_tik_tik_sound = false;
		daily_deal_handler.instance.wait_for_touch_again = false;
		int prize = prizes[(int)(Mathf.Repeat(-angle, 360f) / (360f / prizes.Length))];
		PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0) + prize);
		prize_text.text = string.Empty + prize + "$";
	}
}
