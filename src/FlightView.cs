/*
 * Each SwitchCameras call disables the current camera and enables the next, wrapping back to the
 * first.
 */
using UnityEngine;

public class FlightView : MonoBehaviour {

	public Camera[] cameras;
	private int current;

	public void SwitchCameras(){
		cameras[current].enabled = false;
		current = (current + 1) % cameras.Length;
		cameras[current].enabled = true;
	}
}
