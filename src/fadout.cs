using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Fades a black image out by change per second and disables itself once alpha reaches zero.
/// </summary>
public class fadout : MonoBehaviour {
	private float a;
	public float change;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		a = gameObject.GetComponent<Image>().color.a;
		if (a > 0.0f) {
			a -= change*Time.deltaTime;
		}else {
			disable ();
		}
		gameObject.GetComponent<Image>().color = new Color (0, 0, 0, a);
	}

	void disable(){
		gameObject.SetActive (false);
	}
	
}
