using UnityEngine;

/// <summary>
/// Makes the one fuel pickup of the level and moves it ahead of the player when asked.
/// </summary>
public class fuel_generation : MonoBehaviour {
	public GameObject fuel_prefeb, waypoint_parent, player;
	GameObject obj;
	void Start () {
		obj = Instantiate(fuel_prefeb);
		generate();
	}

	public void generate(){
		place_ahead(obj, waypoint_parent, player);
	}

	/// <summary>
	/// Puts obj 20 to 40 waypoints ahead of the player, wrapping past the end of the lap, raised 1
	/// unit and shifted into a random lane.
	/// </summary>
	public static void place_ahead(GameObject obj, GameObject waypoint_parent, GameObject player){
		int temp = player.GetComponent<hoMove>().currentPoint;
		temp += Random.Range(20,41);
		temp %= waypoint_parent.transform.childCount;
		Transform pos = waypoint_parent.transform.GetChild(temp);
		float z_pos = (Random.Range(0,3) - 1) * 14.5f;
		obj.transform.position = new Vector3 (pos.position.x, pos.position.y + 1f, pos.position.z - z_pos);
		obj.transform.eulerAngles = Vector3.zero;
	}
}
