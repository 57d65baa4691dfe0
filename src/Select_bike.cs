/*
 * Sets up the heavy bike model under this object's parent track. It gives the bike and rider
 * materials with randomly chosen textures, then puts the model in one of three lanes based on the
 * last character of the parent's name. invoked_func runs the same setup again five seconds later.
 */
using UnityEngine;

public class Select_bike : MonoBehaviour {

public GameObject heavy;

public Texture[] bike;
public Texture[] biker;
public int track_num;

public Material bike_mat, biker_mat;
	// Use this for initialization
	public void Start () {

		// Stores the last character of the parent name as its numeric char code, then subtracts
		// 48. The result is tested against 1 and 2 below.
		track_num = gameObject.transform.parent.name [gameObject.transform.parent.name.Length-1];
		track_num -= 48;

		heavy.SetActive (false);
		// With integer arguments the upper bound of Random.Range is excluded, so this always gives
		// 0 and the branch below always runs.
		int temp = Random.Range (0, 1);
		if (temp == 0) 
		{
		heavy.SetActive (true);
				// Picks index 5 to 9, so the bike array needs at least 10 textures.
				temp = Random.Range (5, 10);	
		GameObject.Find (gameObject.transform.parent.name + "/" + gameObject.transform.name + "/" + heavy.transform.name + "/heavy/bike_crb").GetComponent<Renderer> ().material = bike_mat;
		GameObject.Find (gameObject.transform.parent.name + "/" + gameObject.transform.name + "/" + heavy.transform.name + "/heavy/bike_crb").GetComponent<Renderer> ().material.mainTexture = bike [temp];
		
		// Picks index 0 to 9, so the biker array needs at least 10 textures.
		temp = Random.Range (0, 10);
		heavy.GetComponent<Show_turning_heavy>().enabled = true;
		GameObject.Find (gameObject.transform.parent.name + "/" + gameObject.transform.name + "/" + heavy.transform.name + "/heavy/biker-v3").GetComponent<Renderer> ().material = biker_mat;
		GameObject.Find (gameObject.transform.parent.name + "/" + gameObject.transform.name + "/" + heavy.transform.name + "/heavy/biker-v3").GetComponent<Renderer> ().material.mainTexture = biker [temp];
		if (track_num == 1)
			heavy.transform.localPosition = new Vector3 (-14.5f, -0.15f, 0f);
		else if (track_num == 2)
			heavy.transform.localPosition = new Vector3 (0f, -0.15f, 0f);
		else 
			heavy.transform.localPosition = new Vector3 (14.5f, -0.15f, 0f);

		}

	}
	
	// Update is called once per frame
	void Update () {
	

	}
	public void invoked_func(){

	// Calls Start again by name; both the lane and the textures are re-rolled.
	Invoke ("Start", 5f);
	}
}
