/*
 * Pulses a material's alpha between about 0.05 and 1, keeping the RGB values read at Start. Alpha
 * moves by change on every frame, so the speed depends on frame rate, not time.
 */
using UnityEngine;

public class heartbeat_petrolground_edges : MonoBehaviour {
	private float r,g,b,a;
	private bool dec_alpha,inc_alpha;
	public float change;
	// Use this for initialization
	void Start () {
		r = gameObject.GetComponent<Renderer> ().material.color.r;
		g = gameObject.GetComponent<Renderer> ().material.color.g;
		b = gameObject.GetComponent<Renderer> ().material.color.b;
	}
	
	// Update is called once per frame
	void Update () {
		a = gameObject.GetComponent<Renderer> ().material.color.a;
		// The direction flags switch only at the bounds, so alpha can overshoot a bound by up to
		// change. A start between the bounds rises first, because dec_alpha begins false.
		if (a >= 1.0f) {
			dec_alpha = true;
			inc_alpha = false;
		}else if (a <= 0.05f) {
			dec_alpha = false;
			inc_alpha = true;
		}
		if (dec_alpha) {
			a -= change;
		}else {
			a += change;
		}
		gameObject.GetComponent<Renderer> ().material.color = new Color (r, g, b, a);
	}
}
