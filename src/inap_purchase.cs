/*
 * Opens the in-app purchase canvas the first frame this object is active, and Escape or back()
 * hides it and returns to prev_cat.
 */
using UnityEngine;

public class inap_purchase : MonoBehaviour {

    public GameObject prev_cat;
    public GameObject inap_canvas_cat;

    bool initilizer;

    // Use this for initialization
    void start() {
        inap_canvas_cat.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
        if (!initilizer)
        {
            initilizer = true;
            start();
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            back();
        }
	}

    public void back()
    {
        // Cleared so the canvas opens again on the next activation.
        initilizer = false;
        inap_canvas_cat.SetActive(false);
        this.gameObject.SetActive(false);
        prev_cat.SetActive(true);
    }
}
