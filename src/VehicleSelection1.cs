/*
 * The buttons step the limit pref by one from Start's 0, and Vehicle is stored as limit + 1.
 */
using UnityEngine;

public class VehicleSelection1 : MonoBehaviour {

	void Start(){
		Select(0);
	}

	public void fun_right_button(){
		Select(PlayerPrefs.GetInt("limit") + 1);
	}

	public void fun_left_button(){
		Select(PlayerPrefs.GetInt("limit") - 1);
	}

	void Select(int limit){
		PlayerPrefs.SetInt("limit", limit);
		PlayerPrefs.SetInt("Vehicle", limit + 1);
	}
}
