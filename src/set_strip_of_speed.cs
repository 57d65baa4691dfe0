/*
 * Each frame moves this UI element to the screen position of reff, as projected by the main
 * camera. The depth value is dropped when the point is converted to a Vector2.
 */
using UnityEngine;

public class set_strip_of_speed : MonoBehaviour {
Vector2 pos;
public GameObject reff;
	void Start () {
	}
	
	void Update () {
	pos = Camera.main.WorldToScreenPoint(reff.transform.position);
	print(pos);
	gameObject.GetComponent<RectTransform>().anchoredPosition = pos;
	}
}
