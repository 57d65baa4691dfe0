using UnityEngine;

/// <summary>
/// Plays commentary and action clips by index through this object's AudioSource.
/// </summary>
public class sounds : MonoBehaviour {
	public AudioClip[] something_got_commentry;
	public AudioClip[] player_action_sound;
	public AudioClip[] game_play_commentry;

	public void play_something_got_commentry(int i){
		play(something_got_commentry[i]);
	}

	public void play_player_action_sound(int i){
		play(player_action_sound[i]);
	}

	public void play_game_play_commentry(int i){
		play(game_play_commentry[i]);
	}

	void play(AudioClip clip){
		gameObject.GetComponent<AudioSource>().clip = clip;
		gameObject.GetComponent<AudioSource>().Play();
	}
}
