/*
 * Tints an image with a given colour at alpha 0.15. After make_transparent, it fades the alpha by
 * 0.35 per second until it reaches 0 or lock_transparent stops the fade.
 */
using UnityEngine;

public class panel_color : MonoBehaviour {
	private bool increase_alpha;
	private float alpha;
	// Use this for initialization
	void Start () {
		increase_alpha = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (increase_alpha) {
			alpha=gameObject.GetComponent<UnityEngine.UI.Image> ().color.a;
			// From 0.15 the fade takes about 0.43 seconds. The last step can leave alpha slightly
			// below 0, and that value is written.
			if (alpha>0.0f){
				alpha -= 0.35f*Time.deltaTime;
			}else {
				increase_alpha=false;
			}
			gameObject.GetComponent<UnityEngine.UI.Image> ().color = new Color (gameObject.GetComponent<UnityEngine.UI.Image> ().color.r,gameObject.GetComponent<UnityEngine.UI.Image> ().color.g,gameObject.GetComponent<UnityEngine.UI.Image> ().color.b, alpha);
		}
	}

	public void assign_color(Color c){
		gameObject.GetComponent<UnityEngine.UI.Image> ().color = new Color (c.r, c.g, c.b, 0.15f);
	}

	public void make_transparent(){
		increase_alpha = true;
	}

	public void lock_transparent(){
		increase_alpha = false;
	}
}
