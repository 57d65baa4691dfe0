/*
 * After timer seconds it shows the track-over object, and with a one-in-three chance also shows
 * the revive object.
 */
using UnityEngine;
public class activate_trackover_obj : MonoBehaviour {
public int timer;
public GameObject track_over, revive_obj;
	// Use this for initialization
	void Start () {
	Invoke("active_track_over", timer);
	}
	void active_track_over(){
	track_over.SetActive(true);
	int temp = Random.Range(0, 3);
	if(temp == 0)
	{
	revive_obj.SetActive(true);
	}
	}
}
