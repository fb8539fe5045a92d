using UnityEngine;
using System.Collections;

public class touchme : MonoBehaviour {

	private RaycastHit hit;
	private Ray myRay;
	public Touch touch;
	public Camera fixedCam;
	private int myTouchCount = 1;
	public GameObject gear;
	private bool temp = true;
	private bool temp1=true;
	void Start () {
		
	}
	IEnumerator waitanddest(){
		yield return new WaitForSeconds(3.0f);
		Application.LoadLevel("Game Over");
	}
	
	// Update is called once per frame
	void Update () {
		
		// temp1 makes a crash start the delayed scene load only once, although the preference
		// stays set every frame.
		if(temp1 && PlayerPrefs.GetString("GameOver")=="Crash"){
			StartCoroutine("waitanddest");
			temp1=false;
		}
		
		for(int i=0; i<Input.touchCount; i++)
		{
			touch = Input.GetTouch(i);
			myRay = fixedCam.ScreenPointToRay(touch.position);
			
			if(Physics.Raycast(myRay,out hit))
			{
				
				if(touch.phase == TouchPhase.Began){
					myTouchCount = i;
					
					
					if(hit.collider.gameObject==gameObject){
						if(gameObject.name == "pause")
							Time.timeScale=0;
						// Dims the pressed button to 30% opacity; releasing the same touch
						// restores full white.
						gameObject.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.3f);
						
						
					}
					
					if(hit.collider.gameObject.name == gear.name){
						// temp true means the gear is down, so the first press retracts it and
						// swaps the two child icons.
						if(temp == true){
							// Vehicle 1, 2 and 3 map to Fighter, Fighter1 and Fighter2; any other
							// value plays nothing but still flips the icons and temp.
							if(PlayerPrefs.GetInt("Vehicle")==1){
								GameObject.Find("Fighter").transform.animation.Play("frontwheelin");
							}
							if(PlayerPrefs.GetInt("Vehicle")==2){
								GameObject.Find("Fighter1").transform.animation.Play("frontwheelin");
							}
							if(PlayerPrefs.GetInt("Vehicle")==3){
								GameObject.Find("Fighter2").transform.animation.Play("frontwheelin");
							}
						
							gear.transform.GetChild(1).transform.gameObject.SetActive(true);
							gear.transform.GetChild(0).transform.gameObject.SetActive(false);
							temp=false;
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
							temp=true;
						}	
					}
					
				}
				// Only the touch index that last began counts as a release.
				if(touch.phase == TouchPhase.Ended && i == myTouchCount){
					if(hit.collider.gameObject==gameObject){
						gameObject.GetComponent<SpriteRenderer>().color = Color.white;
						
						// The camera switches on release, using the flight camera that matches the
						// chosen vehicle.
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
