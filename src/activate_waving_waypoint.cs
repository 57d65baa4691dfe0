/*
 * Marks one randomly chosen object in the array by renaming it "w". set_new_wave_point renames it
 * back to "Waypoint" and marks a new random one, which can be the same object.
 */
using UnityEngine;
public class activate_waving_waypoint : MonoBehaviour {
public GameObject []expected_wave_point;
int temp;
	void Start () {
	temp = Random.Range(0,expected_wave_point.Length);
	expected_wave_point[temp].gameObject.name = "w";
	}
	
	void Update () {
	}
	
	public void set_new_wave_point(){
	expected_wave_point[temp].gameObject.name = "Waypoint";
	temp = Random.Range(0,expected_wave_point.Length);
	expected_wave_point[temp].gameObject.name = "w";
	}
}
