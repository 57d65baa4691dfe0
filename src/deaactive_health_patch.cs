/*
 * Tracks health as a row of patch objects. Hits hide patches from the front of the array, heals
 * re-show the last one hidden, and a reset shows them all. Each hit also shows a particle burst
 * that hides itself after three seconds.
 */
using UnityEngine;

public class deaactive_health_patch : MonoBehaviour {
	private int patch_num;
	public GameObject[] patches;
	public GameObject particles;
	public float move_particles_along_y;
	// Use this for initialization
	void Start () {
		patch_num=0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Hides patches in array order, so patch_num always equals the count of patches hidden so far.
	/// </summary>
	public void dec_health_by_one(){
		patches[patch_num].SetActive (false);
		patch_num += 1;
		// If a burst is still showing, its pending hide is cancelled so the three-second timer
		// restarts. cancel_invoke applies the upward shift that the skipped deactive_particle
		// would have made.
		if (particles.activeInHierarchy) {
			cancel_invoke();
		}
		particles.SetActive (true);
		Invoke ("deactive_particle", 3.0f);
	}

	public void dec_health_complete(){
		for (int i=0;i<patches.Length;i++){
			patches[i].SetActive(false);
		}
		particles.SetActive (true);
		Invoke ("deactive_particle", 3.0f);
	}

	void cancel_invoke(){
		CancelInvoke("deactive_particle");
		particles.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (particles.GetComponent<RectTransform> ().anchoredPosition.x, particles.GetComponent<RectTransform> ().anchoredPosition.y + move_particles_along_y);	
	}

	/// <summary>
	/// Every finished or interrupted burst moves the particles up by move_particles_along_y, so
	/// successive hits show at new heights until reset_health puts y back at -46.
	/// </summary>
	void deactive_particle(){
		particles.SetActive (false);
		particles.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (particles.GetComponent<RectTransform> ().anchoredPosition.x, particles.GetComponent<RectTransform> ().anchoredPosition.y + move_particles_along_y);
	}

	/// <summary>
	/// Re-shows the most recently hidden patch. It does nothing when no patch is hidden.
	/// </summary>
	public void inc_health(){
		if (patch_num > 0) {
			patch_num -= 1;
			patches [patch_num].SetActive (true);
		}
	}

	public void reset_health(){
		patch_num = 0;
		for (int i=0;i<patches.Length;i++){
			patches[i].SetActive(true);
		}
		particles.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (particles.GetComponent<RectTransform> ().anchoredPosition.x, -46);
	}
}
