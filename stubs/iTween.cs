// A small replacement for the iTween tweening library: MoveTo eases an object on the easeOutBack curve.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { easeOutBack }
	public enum LoopType { none }

	private Hashtable args;
	private Vector3 from;
	private float elapsed;

	public static Hashtable Hash(params object[] args){
		Hashtable hash = new Hashtable();
		for(int i=0; i<args.Length; i+=2)
			hash[args[i]] = args[i+1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args){
		target.AddComponent<iTween>().args = args;
	}

	void Start(){
		from = transform.position;
	}

	void Update(){
		// Uses only time, x, y and z; iTween also honours easetype, delay and other keys.
		float time = (float)args["time"], t = Math.Min(elapsed += Time.deltaTime, time) / time - 1;
		Vector3 to = new Vector3((float)(args["x"] ?? from.x), (float)(args["y"] ?? from.y), (float)(args["z"] ?? from.z));
		transform.position = from + (to - from) * (1 + t * t * (2.70158f * t + 1.70158f));
		enabled = t < 0;
	}
}
