/*
 * Slides a UI element right by move_step units per second until its x reaches 750, then jumps it
 * back to x = -75 with y unchanged; at a move_step of 300 each pass takes about 2.75 seconds.
 */
using UnityEngine;

public class shine_movement : MonoBehaviour
{

    public int move_step;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (transform.GetComponent<RectTransform>().anchoredPosition.x < 750)
        {
            transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(transform.GetComponent<RectTransform>().anchoredPosition.x + move_step * Time.deltaTime, transform.GetComponent<RectTransform>().anchoredPosition.y);
        }
        else
        {
            transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(-75, transform.GetComponent<RectTransform>().anchoredPosition.y);
        }
        
	}
}
