using UnityEngine;

/// <summary>
/// Places a single instance of a prefab at a random generation point, in one of three lanes offset
/// along z and raised by y_pos_to_add. The instance copies the point's rotation. reset_position
/// reuses that same instance: it reactivates it and moves it to a newly chosen point and lane
/// instead of creating another one.
/// </summary>
public class stunt_prefeb_generator : MonoBehaviour {
	public Transform []target_generation_points;
	public GameObject prefeb_to_generate;
	public float y_pos_to_add;
	int temp;
	float z_pos;
	GameObject obj_generated;
	Transform position_to_set;
	// Use this for initialization
	void Start () {
	// The array must not be empty, or indexing with the result of Random.Range(0, 0) throws.
	temp = Random.Range(0, target_generation_points.Length);
	position_to_set = target_generation_points[temp];
	temp = Random.Range(0, 3);
	if (temp == 0)
	{
	z_pos = -14.5f;
	}
	else if (temp == 1)
	{
	z_pos = 0;
	}
	else
		z_pos = 14.5f;
	
	obj_generated = Instantiate(prefeb_to_generate);
	obj_generated.transform.position = new Vector3(position_to_set.position.x, position_to_set.position.y + y_pos_to_add, position_to_set.position.z - z_pos);
	obj_generated.transform.eulerAngles = position_to_set.eulerAngles;
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	public void reset_position(){
	// Reactivated first, since the instance may have been disabled elsewhere after a use.
	obj_generated.SetActive(true);
	temp = Random.Range(0, target_generation_points.Length);
	position_to_set = target_generation_points[temp];
	temp = Random.Range(0, 3);
	if (temp == 0)
	{
	z_pos = -14.5f;
	}
	else if (temp == 1)
	{
	z_pos = 0;
	}
	else
		z_pos = 14.5f;
	
	obj_generated.transform.position = new Vector3(position_to_set.position.x, position_to_set.position.y + y_pos_to_add, position_to_set.position.z - z_pos);
	obj_generated.transform.eulerAngles = position_to_set.eulerAngles;
	}
}
