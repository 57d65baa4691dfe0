using UnityEngine;

public class Prevent_sleep : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Reapplied every frame while this object is active, so the screen does not dim.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
