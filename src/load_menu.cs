using UnityEngine;
/// <summary>
/// Loads the "menu" scene after timer seconds.
/// </summary>
public class load_menu : MonoBehaviour {
public float timer;
	// Use this for initialization
	void Start () {
	Invoke("load_menu_function", timer);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void load_menu_function(){
	Application.LoadLevel("menu");
	}
	
	/// <summary>
	/// Reloads the "bef_menu" scene.
	/// </summary>
	public void load_again(){
	Application.LoadLevel("bef_menu");
	}
}
