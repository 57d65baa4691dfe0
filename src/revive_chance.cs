/*
 * Once per run, after a random 80 to 149 seconds, spawns one revive pickup 20 to 40 waypoints
 * ahead of the player's current waypoint. The waypoint index wraps around the loop, the pickup
 * goes in a random lane of three and sits one unit above the waypoint. gen does not reschedule
 * itself.
 */
using UnityEngine;

public class revive_chance : MonoBehaviour {
public GameObject prefeb, waypoint_parent, player;
GameObject obj;
Transform pos;
float z_pos;
int timer;
	void Start () {
	timer = Random.Range(80,150);
	Invoke("gen", timer);
	}
	
	void Update () {
	}
    
	void gen(){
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
	
	obj = Instantiate(prefeb);
	obj.transform.position = new Vector3 (pos.transform.position.x , pos.transform.position.y + 1f, pos.transform.position.z - z_pos);
	obj.transform.eulerAngles = Vector3.zero;
	}
}
