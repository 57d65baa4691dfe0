using UnityEngine;

/// <summary>
/// Advances the last listed animation state by 0.075 s per frame, independent of Time.timeScale, so
/// it keeps moving while paused.
/// </summary>
public class play_anim_while_paused : MonoBehaviour {
	public string name;
	// Use this for initialization
	void Start () {
		foreach(AnimationState state in GetComponent<Animation>()) {
			name = state.name;
		}
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<Animation> () [name].time += 0.075f;
	}
}
