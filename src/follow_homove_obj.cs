/*
 * Makes this object trail a target by easing its rotation and position part of the way toward the
 * target's every frame.
 */
using UnityEngine;

public class follow_homove_obj : MonoBehaviour {
	/// <summary>
	/// Each frame closes rate times deltaTime of the gap: 5 for position, 3 for pitch and roll, 2
	/// for yaw. At 60 fps, position covers about 8% of the remaining distance per frame. LerpAngle
	/// turns the short way across 0 and 360 degrees.
	/// </summary>
	public  GameObject player_homove_parent;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		//rotation
		this.transform.eulerAngles = new Vector3(Mathf.LerpAngle(this.transform.eulerAngles.x, player_homove_parent.transform.eulerAngles.x, 3 * Time.deltaTime)
		                                         , Mathf.LerpAngle(this.transform.eulerAngles.y, player_homove_parent.transform.eulerAngles.y,2 *Time.deltaTime)
		                                         , Mathf.LerpAngle(this.transform.eulerAngles.z, player_homove_parent.transform.eulerAngles.z,3* Time.deltaTime));

		//translation
		this.transform.position = new Vector3(Mathf.Lerp(this.transform.position.x, player_homove_parent.transform.position.x, 5 * Time.deltaTime)
		         , Mathf.Lerp(this.transform.position.y, player_homove_parent.transform.position.y,5 * Time.deltaTime)
		         , Mathf.Lerp(this.transform.position.z, player_homove_parent.transform.position.z,5 * Time.deltaTime));

	}
}
