/*
 * Cross-fades a GUITexture between level pictures. It fades out, swaps to sp[sp_num] once alpha
 * drops below 0, fades back in, and disables itself once alpha passes 1. level_selection
 * re-enables it after changing sp_num.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class level_screen_fade_inout : MonoBehaviour {
	private float a;
	private float r,g,b;
	private bool dec_alpha,inc_alpha;
	public float change;
	public Texture[] sp;
	public int sp_num;
	// Use this for initialization
	void Start () {
		dec_alpha = true;
		inc_alpha = false;
	}
	
	// Update is called once per frame
	void Update () {
		a = gameObject.GetComponent<GUITexture> ().color.a;
		r = gameObject.GetComponent<GUITexture> ().color.r;
		g = gameObject.GetComponent<GUITexture> ().color.g;
		b = gameObject.GetComponent<GUITexture> ().color.b;
		// The bounds are checked before this frame's step, so alpha briefly goes past 0 or 1
		// before turning.
		if (a < 0.0f) {
			next_level_bg();
		}else if (a > 1.0f) {
			disable_script ();
		}
		if (dec_alpha) {
			a -= change*Time.deltaTime;
		}else {
			a += change*Time.deltaTime;
		}
		gameObject.GetComponent<GUITexture> ().color = new Color (r, g, b, a);
	}

	void next_level_bg(){
		gameObject.GetComponent<GUITexture> ().texture = sp [sp_num];
		dec_alpha = false;
		inc_alpha = true;
	}

	/// <summary>
	/// Resets the direction to fading out, so the next enable starts with a fade-out from the
	/// current picture.
	/// </summary>
	void disable_script(){
		dec_alpha = true;
		inc_alpha = false;
		gameObject.GetComponent<GUITexture> ().texture = sp [sp_num];
		gameObject.GetComponent<level_screen_fade_inout> ().enabled = false;
	}

	public void show_ist_level_img(){
		gameObject.GetComponent<GUITexture> ().texture = sp [0];
	}
}
