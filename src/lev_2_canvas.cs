/*
 * Shows three_two_one entries one at a time, two seconds apart, then switches the game to play
 * mode.
 */
using UnityEngine;

public class lev_2_canvas : MonoBehaviour {
	public GameObject[] three_two_one;
	private int num;
	// Use this for initialization
	void Start () {
		num=0;
		three_two_one[num].SetActive(true);
		Invoke ("next_count_image", 2.0f);
	}

	void next_count_image(){
		// num runs from 0 to 3, so the array needs at least four entries. Play mode starts 2
		// seconds after the fourth one shows, 8 seconds in total.
		if (num<=2){
			three_two_one[num].SetActive(false);
			num++;
			three_two_one[num].SetActive(true);
			Invoke ("next_count_image", 2.0f);
		}
		else
			handle_canvas_while_playing.instance.activate_play_mode();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
