using UnityEngine;

/// <summary>
/// While enabled, turns the rival bike from side to side around its local y axis.
/// </summary>
public class Show_turning_heavy : MonoBehaviour {
	public float max_angle = 10f;
	public float turn_speed = 2f;
	float turn_time;

	void Update () {
		turn_time += Time.deltaTime;
		transform.localEulerAngles = new Vector3(0f, max_angle * Mathf.Sin(turn_time * turn_speed), 0f);
	}
}
