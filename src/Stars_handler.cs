/*
 * Spawns collectible stars ahead of the player on a waypoint loop and counts how many are picked
 * up. Start places the first star and schedules gen_Star, which keeps placing stars at random
 * intervals until total_stars have been spawned. got_Star is called from outside on each pickup:
 * it updates the counter text, plays particles, and shows an objective banner when the lap target
 * is reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stars_handler : MonoBehaviour {
public GameObject waypoint_parent;
Transform pos;
public int total_stars;
int stars_gen;
public GameObject star_prefeb;
GameObject obj;
int time;
int Star_got;
public Text Star_got_text;
public GameObject particles;
float z_pos;
public GameObject player;
public int generate_time_min_range, generate_time_max_range;
public int stars_for_this_lap;
public GameObject obj_completed;
public Text obj_completed_text;
	// Use this for initialization
	void Start () {
	stars_gen = 0;
	// Targets a waypoint 20 to 40 ahead of the player's current one and wraps with modulo. For
	// example, 95 + 30 = 125 with 100 waypoints gives waypoint 25.
	int temp = player.GetComponent<hoMove>().currentPoint;
    temp += Random.Range(20,41);
    temp %= waypoint_parent.transform.childCount;
	pos = waypoint_parent.transform.GetChild(temp).transform;
	// Picks one of three lanes. The offset is subtracted from the waypoint's z, and the star sits
	// 1.5 units above it.
	temp = Random.Range(0,3);
	if( temp == 0)
	{
	z_pos = -14.5f;
	}
	else if ( temp == 1)
	{
	z_pos = 0;
	}
	else
	z_pos = 14.5f;
	
	obj = Instantiate(star_prefeb);
	obj.transform.position = new Vector3 (pos.transform.position.x , pos.transform.position.y + 1.5f, pos.transform.position.z - z_pos);
	obj.transform.eulerAngles = Vector3.zero;
	stars_gen++;
	// Delay in whole seconds, from min up to max - 1, because the upper bound is excluded for
	// ints.
	time = Random.Range(generate_time_min_range, generate_time_max_range);
	Invoke("gen_Star", time);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void got_Star(){
	Star_got++;
	Star_got_text.text  = string.Empty + Star_got;
	particles.SetActive(true);
	Invoke("deactive_particle",3f);
	// Uses an exact equality test, so the banner appears only once, on the pickup that reaches the
	// target.
	if(Star_got == stars_for_this_lap)
	{
	obj_completed_text.text = "Star Objective";
	obj_completed.SetActive(true);
	Invoke("deactive_obj_completed", 2.5f);
	}
	}
	
	void deactive_obj_completed()
	{
	obj_completed.SetActive(false);
	}
	
	void deactive_particle()
	{
	particles.SetActive(false);
	}
	
	void gen_Star(){
	// Stops rescheduling once total_stars have been spawned, which ends the chain of Invoke calls.
	if(stars_gen < total_stars){
	int temp = player.GetComponent<hoMove>().currentPoint;
    temp += Random.Range(20,41);
    temp %= waypoint_parent.transform.childCount;
	pos = waypoint_parent.transform.GetChild(temp).transform;
	temp = Random.Range(0,3);
	if( temp == 0)
	{
	z_pos = -14.5f;
	}
	else if ( temp == 1)
	{
	z_pos = 0;
	}
	else
	z_pos = 14.5f;
	
	obj = Instantiate(star_prefeb);
	obj.transform.position = new Vector3 (pos.transform.position.x , pos.transform.position.y + 1.5f, pos.transform.position.z - z_pos);
	obj.transform.eulerAngles = Vector3.zero;
	stars_gen++;
	time = Random.Range(generate_time_min_range, generate_time_max_range);
	Invoke("gen_Star", time);
	}
	}
	public bool Stars_obj_cleared(){
	if(Star_got >= stars_for_this_lap)
	return true;
	else
	return false;
	}
	public int Total_star_collected(){
	return Star_got;
	}
/// <summary>
/// Returns the spawn cap total_stars, not stars_for_this_lap.
/// </summary>
public int Total_star_for_lap(){
return total_stars;
}
}
