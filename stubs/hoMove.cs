// Stand-in for hoMove, a waypoint path mover from an asset store package: moves its object along
// the children of a waypoint parent at a speed, looping, and keeps currentPoint, the index of the
// waypoint it has reached.
using UnityEngine;

public class hoMove : MonoBehaviour {
	public GameObject waypoints;
	public float speed;
	public int currentPoint;

	void Update () {
		int count = waypoints.transform.childCount;
		float step = speed * Time.deltaTime;
		while (step > 0) {
			Transform next = waypoints.transform.GetChild((currentPoint + 1) % count);
			Vector3 gap = next.position - transform.position;
			transform.eulerAngles = new Vector3(0, Mathf.Atan2(gap.x, gap.z) * Mathf.Rad2Deg, 0);
			if (gap.magnitude > step) {
				transform.position = transform.position + gap * (step / gap.magnitude);
				return;
			}
			transform.position = next.position;
			step -= gap.magnitude;
			currentPoint = (currentPoint + 1) % count;
		}
	}
}
