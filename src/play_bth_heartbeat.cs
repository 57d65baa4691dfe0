/*
 * Repeatedly fades a UI image's alpha, keeping its RGB. When at_intro_seen is set, each completed
 * fade advances through three_two_one, and after the last entry the object deactivates.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class play_bth_heartbeat : MonoBehaviour {
	private float a;
	private float r,g,b;
	private bool dec_alpha,inc_alpha;
	public float change;
	public bool at_intro_seen;
	private int num;
	public GameObject [] three_two_one;
	// Use this for initialization
	void Start () {
		num=0;
		if (at_intro_seen) {
			three_two_one[num].SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		a = gameObject.GetComponent<Image>().color.a;
		r = gameObject.GetComponent<Image>().color.r;
		g = gameObject.GetComponent<Image>().color.g;
		b = gameObject.GetComponent<Image>().color.b;
		if (a >= 1.0f) {
			dec_alpha = true;
			inc_alpha = false;
		}else if (a < 0.0f) {
			a = 1.0f;
			if (at_intro_seen){
				if (num<three_two_one.Length-1){
					three_two_one[num].SetActive(false);
					num++;
					three_two_one[num].SetActive(true);
				}else {
					gameObject.SetActive(false);
				}
			}
		}
		if (dec_alpha) {
			a -= change*Time.deltaTime;
		}else {
			a += change*Time.deltaTime;
		}
		gameObject.GetComponent<Image>().color = new Color (r, g, b, a);
	}
}
