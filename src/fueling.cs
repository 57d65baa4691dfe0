/*
 * Drains fuel_amount by fuel_consuption per second and mirrors it on the fuel image; a rate of
 * 0.0135 empties a full tank in about 74 seconds.
 */
using UnityEngine;

public class fueling : MonoBehaviour {
	public UnityEngine.UI.Image fuel_image;
	public float fuel_amount;
	public float fuel_consuption;
	// Use this for initialization
	void Start () {
		fuel_amount = 1;
	}
	
	// Update is called once per frame
	void Update () {
		fuel_amount -= fuel_consuption*Time.deltaTime;
		// Below zero it reports running out of fuel, makes its first child's collider solid and
		// disables itself, so this happens once until re-enabled.
		if(fuel_amount <0){
			GameObject.FindWithTag("Player").GetComponent<player_speed_and_bend>().out_of_fuel();
			this.gameObject.transform.GetChild(0).GetComponent<BoxCollider>().isTrigger = false;
			this.gameObject.GetComponent<fueling>().enabled = false;
		}
		fuel_image.fillAmount = fuel_amount;
	}
}
