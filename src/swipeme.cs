/*
 * Rotates three transforms like a carousel when a horizontal swipe on the HUD camera is released,
 * and calls the matching VehicleSelection1 button for each swipe. Start records the three starting
 * positions as slots and slides the header and footer in with iTween. Each frame Update eases
 * every target toward its assigned slot. A swipe reassigns the slots, subject to the PlayerPrefs
 * "limit" value, and then blocks further swipes for two seconds.
 */
using UnityEngine;
using System.Collections;

public class swipeme : MonoBehaviour {

	private RaycastHit hit;
	private Ray myRay;
	public Touch touch;
	public Camera hudCamera;
	
	private Vector2 start_pos;
	private Vector2 end_pos;
	/// <summary>
	/// A release counts as a swipe only if its touch index matches the last touch that hit a
	/// collider.
	/// </summary>
	private int touchIndex = 1;
	public float smoothTime = 200f;
	/// <summary>
	/// Each target has its own SmoothDamp velocity, so the three eased motions stay independent.
	/// </summary>
	private Vector3 velocity = Vector3.zero;
	private Vector3 velocity2 = Vector3.zero;
	private Vector3 velocity3 = Vector3.zero;
	private bool canSwipe = true;
	public  Transform target1;
	public  Transform target2;
	public  Transform target3;
	
	public  GameObject header;
	public  GameObject footer;
	
	/// <summary>
	/// These are the slots the targets ease toward, and the two swipe methods rotate them.
	/// </summary>
	private Vector3 position1;
	private Vector3 position2;
	private Vector3 position3;
	
	VehicleSelection1 vcl;
	
	void Start(){
		vcl=(VehicleSelection1)FindObjectOfType(typeof(VehicleSelection1));
		position1 = target1.position;
		position2 = target2.position;
		position3 = target3.position;
		
		iTween.MoveTo(header, iTween.Hash("x", 0f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
		iTween.MoveTo(footer, iTween.Hash("x", 0f, "easeType", iTween.EaseType.easeOutBack, "loopType", iTween.LoopType.none, "time", 1f));
		
	}
	
	void Update () {
	
		target1.position = Vector3.SmoothDamp(target1.position, position1, ref velocity, smoothTime);
		target2.position = Vector3.SmoothDamp(target2.position, position2, ref velocity2, smoothTime);
		target3.position = Vector3.SmoothDamp(target3.position, position3, ref velocity3, smoothTime);
	
		if(canSwipe){
			for(int i=0; i<Input.touchCount; i++)
			{
				touch = Input.GetTouch(i);
				myRay = hudCamera.ScreenPointToRay(touch.position);
				
				if(Physics.Raycast(myRay,out hit))
				{
					if(touch.phase == TouchPhase.Began){
						touchIndex = i;
						canSwipe=true;
						// These hold deltaPosition, the movement since the previous frame, not
						// screen positions. For example, a Began delta x of 0 and a last Moved
						// delta x of 14 give 14, which is at least 10, so a right swipe.
						start_pos = touch.deltaPosition;
					}
					if(touch.phase == TouchPhase.Moved){
						touchIndex = i;
						end_pos = touch.deltaPosition;
					}
					if(touch.phase == TouchPhase.Stationary){
						touchIndex = i;
						// Holding still resets both values, so the difference is 0 and no swipe
						// fires.
						start_pos = Vector2.zero;
						end_pos=Vector2.zero;
					}
					if(touch.phase == TouchPhase.Ended && i == touchIndex){
						// The cooldown starts before the direction test, so even a release too
						// short to swipe blocks swiping for two seconds.
						canSwipe=false;
						StartCoroutine("cooldown");
						
						// limit 1 allows both directions, 2 only left and 0 only right.
						if(PlayerPrefs.GetInt("limit") == 1){
							if(end_pos.x-start_pos.x>=10){
								vcl.fun_right_button();
								rightSwipe();
							}
							else if(end_pos.x-start_pos.x<=-10){
								vcl.fun_left_button();
								leftSwipe();
							}
						}
						
						else if(PlayerPrefs.GetInt("limit")==2)
						{
							if(end_pos.x-start_pos.x<=-10){
								vcl.fun_left_button();
								leftSwipe();
							}
						}
						
						else if(PlayerPrefs.GetInt("limit")==0){	
							if(end_pos.x-start_pos.x>=10){
								vcl.fun_right_button();
								rightSwipe();
							}		
						}
					}
						
					
				}
			
			}
		}
	}
	/// <summary>
	/// Slots are taken from the targets' current positions. target1 heads to target2's spot,
	/// target2 to target3's, and target3 to target1's.
	/// </summary>
	public void leftSwipe(){
		position1 = target2.position;
		position2 = target3.position;
		position3 = target1.position;
	}
	
	/// <summary>
	/// This is the reverse rotation: target1 heads to target3's spot, and so on.
	/// </summary>
	public void rightSwipe(){
		position1 = target3.position;
		position2 = target1.position;
		position3 = target2.position;
	}
	
	
	IEnumerator cooldown()
	{
		yield return new WaitForSeconds(2.0f);
		
		canSwipe = true;
	}
}
