/*
 * Gives each HUD button object its touch behaviour by raycasting touches from fixedCam. Pressing
 * an object dims it, and "pause" also stops time. Pressing the gear toggles the selected vehicle's
 * front-wheel animation and swaps the gear's two icons. Releasing restores the colour, and "cam"
 * switches that vehicle's flight camera. It also watches the "GameOver" preference and loads the
 * Game Over scene three seconds after a crash.
 */
using UnityEngine;
using System.Collections;

public class touchme : MonoBehaviour {

	private RaycastHit hit;
	private Ray myRay;
	public Touch touch;
	public Camera fixedCam;
	private int touchIndex = 1;
	public GameObject gear;
	/// <summary>
	/// True while child 0 of gear is shown, false while child 1 is shown.
	/// </summary>
	private bool gearDown = true;
	private bool awaitingCrash=true;
	void Start () {
		
	}
	IEnumerator loadGameOver(){
		// WaitForSeconds runs on scaled time, so with timeScale at 0 the load waits.
		yield return new WaitForSeconds(3.0f);
		Application.LoadLevel("Game Over");
	}
	
	// Update is called once per frame
	void Update () {
		
		// awaitingCrash makes a crash start the delayed scene load only once, although
		// the preference stays set every frame.
		if(awaitingCrash && PlayerPrefs.GetString("GameOver")=="Crash"){
			StartCoroutine("loadGameOver");
			awaitingCrash=false;
		}
		
		for(int i=0; i<Input.touchCount; i++)
		{
			touch = Input.GetTouch(i);
			myRay = fixedCam.ScreenPointToRay(touch.position);
			
			// Touches whose ray hits no collider are ignored entirely.
			if(Physics.Raycast(myRay,out hit))
			{
				
				if(touch.phase == TouchPhase.Began){
					touchIndex = i;
					
					
					if(hit.collider.gameObject==gameObject){
						if(gameObject.name == "pause")
							Time.timeScale=0;
						// An alpha of 0.3 marks the button as pressed until release sets it back
						// to white.
						gameObject.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.3f);
						
						
					}
					
					// The gear is matched by name, not by reference.
					if(hit.collider.gameObject.name == gear.name){
						// While the gear is down, a press retracts it and swaps the two child icons.
						if(gearDown){
							// Vehicle 1, 2 and 3 map to Fighter, Fighter1 and Fighter2; any other
							// value plays nothing but still flips the icons and gearDown.
							if(PlayerPrefs.GetInt("Vehicle")==1){
								GameObject.Find("Fighter").transform.animation.Play("frontwheelin");
							}
							if(PlayerPrefs.GetInt("Vehicle")==2){
								GameObject.Find("Fighter1").transform.animation.Play("frontwheelin");
							}
							if(PlayerPrefs.GetInt("Vehicle")==3){
								GameObject.Find("Fighter2").transform.animation.Play("frontwheelin");
							}
						
							// Index-based lookup needs gear to have at least two children.
							gear.transform.GetChild(1).transform.gameObject.SetActive(true);
							gear.transform.GetChild(0).transform.gameObject.SetActive(false);
							gearDown=false;
						}
						
						
						else{
							if(PlayerPrefs.GetInt("Vehicle")==1){
								GameObject.Find("Fighter").transform.animation.Play("frontwheelout");
							}
							if(PlayerPrefs.GetInt("Vehicle")==2){
								GameObject.Find("Fighter1").transform.animation.Play("frontwheelout");
							}
							if(PlayerPrefs.GetInt("Vehicle")==3){
								GameObject.Find("Fighter2").transform.animation.Play("frontwheelout");
							}
							gear.transform.GetChild(1).transform.gameObject.SetActive(false);
							gear.transform.GetChild(0).transform.gameObject.SetActive(true);
							gearDown=true;
						}	
					}
					
				}
				if(touch.phase == TouchPhase.Ended && i == touchIndex){
					// The release is handled only if the ray still hits this object at lift-off.
					if(hit.collider.gameObject==gameObject){
						gameObject.GetComponent<SpriteRenderer>().color = Color.white;
						
						// Vehicle 1, 2 and 3 map to FlightCamera, FlightCamera1 and FlightCamera2.
						if(gameObject.name == "cam"){
							if(PlayerPrefs.GetInt("Vehicle")==1){
								GameObject.Find("FlightCamera").GetComponent<FlightView>().SwitchCameras();
							}
							if(PlayerPrefs.GetInt("Vehicle")==2){
								GameObject.Find("FlightCamera1").GetComponent<FlightView>().SwitchCameras();
							}
							if(PlayerPrefs.GetInt("Vehicle")==3){
								GameObject.Find("FlightCamera2").GetComponent<FlightView>().SwitchCameras();
							}
						}
					}
				}
			}
		}
	}
}
