/*
 * Main loads the hangar, then runs each console line as a command and prints a scene report. Load
 * rebuilds the object list for a level and wires script fields. Play changes a pref or the level,
 * waits some frames or injects one touch for one frame. It then lists every object's x, visibility
 * and component state, followed by the prefs, time scale and level.
 */
using System;
using System.Linq;
using UnityEngine;

// Does Unity's part: lays out the scene and plays its frames.
public static class Program {

	public static void Main(){
		Load("hangar");
		string line;
		while((line = Console.ReadLine()) != null)
			Console.WriteLine(Play(line));
	}

	static GameObject Make(string name, float x = 0){
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, 0, 0);
		return o;
	}

	public static void Load(string level){
		// Drops the previous level's objects, which would otherwise keep updating and catch
		// raycasts.
		Engine.objects.Clear();
		Application.LoadLevel(level);
		// With this camera at x 0, a touch at x 300 reaches the cam button placed at x 300.
		Camera camera = Make("camera").AddComponent<Camera>();
		if(level == "hangar"){
			swipeme swipe = Make("swipe").AddComponent<swipeme>();
			swipe.gameObject.AddComponent<Collider>().size = new Vector2(2000, 2000);
			swipe.hudCamera = camera;
			swipe.smoothTime = 0.3f;
			swipe.target1 = Make("target1", -100).transform;
			swipe.target2 = Make("target2").transform;
			swipe.target3 = Make("target3", 100).transform;
			swipe.header = Make("header", -400);
			swipe.footer = Make("footer", 400);
			Make("selection").AddComponent<VehicleSelection1>();
			return;
		}
		GameObject gear = Make("gear");
		Make("wheelsdown").transform.SetParent(gear.transform);
		Make("wheelsup").transform.SetParent(gear.transform);
		// Child 1 is wheelsup, so the gear starts with only the wheels-down object shown.
		gear.transform.GetChild(1).gameObject.SetActive(false);
		foreach(GameObject button in new[] { Make("pause", -300), gear, Make("cam", 300) }){
			button.AddComponent<Collider>().size = new Vector2(100, 100);
			button.AddComponent<SpriteRenderer>();
			touchme touch = button.AddComponent<touchme>();
			touch.fixedCam = camera;
			touch.gear = gear;
		}
		foreach(string n in new[] { "", "1", "2" }){
			Make("Fighter" + n).AddComponent<Animation>();
			GameObject rig = Make("FlightCamera" + n);
			// Only the first camera starts on, which matches FlightView's starting index of 0.
			rig.AddComponent<FlightView>().cameras = new[] { rig.AddComponent<Camera>(), rig.AddComponent<Camera>() };
			rig.GetComponent<FlightView>().cameras[1].enabled = false;
		}
	}

	public static string Play(string line){
		string[] word = line.Split(' ');
		// Each touch lasts one frame, since every line starts with no touches.
		Input.touches.Clear();
		// pref stores an int when the value parses, else a string; wait runs seconds times 60
		// frames, so wait 1.5 runs 90.
		if(word[0] == "load")
			Load(word[1]);
		else if(word[0] == "pref" && int.TryParse(word[2], out int value))
			PlayerPrefs.SetInt(word[1], value);
		else if(word[0] == "pref")
			PlayerPrefs.SetString(word[1], word[2]);
		else if(word[0] == "wait")
			for(int i=0; i<Math.Round(float.Parse(word[1]) * 60); i++)
				Engine.Frame(1 / 60f);
		else {
			// After the phase come position x, y and delta x, y; the two padded zeros give "began
			// 0 0" a zero delta.
			float[] n = word.Skip(1).Select(float.Parse).Concat(new float[] { 0, 0 }).ToArray();
			Input.touches.Add(new Touch { phase = Enum.Parse<TouchPhase>(word[0], true), position = new Vector2(n[0], n[1]), deltaPosition = new Vector2(n[2], n[3]) });
			Engine.Frame(1 / 60f);
		}
		string shown = "";
		foreach(GameObject o in Engine.objects){
			shown += o.name + " " + (int)Math.Round(o.transform.position.x) + (o.activeSelf ? "" : " hidden");
			foreach(Component c in o.components)
				shown += c is SpriteRenderer sprite ? " alpha " + sprite.color.a
					: c is Animation animation && animation.played != null ? " played " + animation.played
					: c is Camera view ? " camera " + (view.enabled ? "on" : "off") : "";
			shown += ", ";
		}
		return shown + "Vehicle " + PlayerPrefs.GetInt("Vehicle") + " limit " + PlayerPrefs.GetInt("limit") + " timeScale " + Time.timeScale + " level " + Application.loadedLevelName;
	}
}
