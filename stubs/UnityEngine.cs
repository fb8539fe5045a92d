// A plain stand-in for the Unity engine: the members the scripts call, and what the example
// needs to lay out a scene and play its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2 {
	public float x, y;
	public static Vector2 zero;
	public Vector2(float x, float y){ this.x = x; this.y = y; }
}

public struct Vector3 {
	public float x, y, z;
	public static Vector3 zero;
	public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float f){ return new Vector3(a.x * f, a.y * f, a.z * f); }

	// A critically damped spring, solved exactly.
	public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 velocity, float smoothTime){
		float w = 4 / smoothTime, t = Time.deltaTime, e = (float)Math.Exp(-w * t);
		Vector3 offset = current - target, k = velocity + offset * w;
		velocity = (velocity - k * (w * t)) * e;
		return target + (offset + k * t) * e;
	}
}

public struct Color {
	public float r, g, b, a;
	public static Color white = new Color(1, 1, 1, 1);
	public Color(float r, float g, float b, float a){ this.r = r; this.g = g; this.b = b; this.a = a; }
}

public enum TouchPhase { Began, Moved, Stationary, Ended }

public struct Touch {
	public Vector2 position, deltaPosition;
	public TouchPhase phase;
}

public struct Ray {
	public Vector3 origin;
}

public struct RaycastHit {
	public Collider collider;
}

public static class Input {
	public static List<Touch> touches = new();
	public static int touchCount { get { return touches.Count; } }
	public static Touch GetTouch(int index){ return touches[index]; }
}

public static class Time {
	public static float timeScale = 1, deltaTime;
}

public static class Application {
	public static string loadedLevelName;
	/// <summary>
	/// Only records the name; Unity also loads that scene and unloads the current one.
	/// </summary>
	public static void LoadLevel(string name){ loadedLevelName = name; }
}

public static class PlayerPrefs {
	/// <summary>
	/// Held in memory only and lost when the process ends, unlike Unity, which keeps them between
	/// runs.
	/// </summary>
	static Hashtable prefs = new();
	public static int GetInt(string key){ return prefs[key] is int ? (int)prefs[key] : 0; }
	public static string GetString(string key){ return prefs[key] as string ?? ""; }
	public static void SetInt(string key, int value){ prefs[key] = value; }
	public static void SetString(string key, string value){ prefs[key] = value; }
	public static void DeleteAll(){ prefs.Clear(); }
}

public static class Physics {
	public static bool Raycast(Ray ray, out RaycastHit hit){
		// Hits the active collider nearest in z whose box, centred on its object, holds the ray
		// origin's x and y; direction is ignored, unlike Unity's 3D raycast.
		hit.collider = Engine.objects.Where(o => o.activeSelf).OrderBy(o => Math.Abs(o.transform.position.z - ray.origin.z))
			.Select(o => o.GetComponent<Collider>()).FirstOrDefault(box => box != null
				&& Math.Abs(ray.origin.x - box.transform.position.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - box.transform.position.y) <= box.size.y / 2);
		return hit.collider != null;
	}
}

public class WaitForSeconds {
	public float seconds;
	public WaitForSeconds(float seconds){ this.seconds = seconds; }
}

public class GameObject {
	public string name;
	public bool activeSelf = true;
	public Transform transform;
	internal List<Component> components = new();

	public GameObject(string name){
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public static GameObject Find(string name){
		return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
	}

	public void SetActive(bool value){ activeSelf = value; }
	public T GetComponent<T>(){ return components.OfType<T>().FirstOrDefault(); }

	public T AddComponent<T>() where T : Component, new() {
		T component = new T();
		component.gameObject = this;
		components.Add(component);
		return component;
	}
}

public class Component {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
}

public class Transform : Component {
	public Vector3 position;
	List<Transform> children = new();
	public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
	public Transform GetChild(int index){ return children[index]; }
	/// <summary>
	/// Only lists the child; moving the parent won't move it, unlike Unity.
	/// </summary>
	public void SetParent(Transform parent){ parent.children.Add(this); }
}

public class Collider : Component {
	public Vector2 size;
}

public class SpriteRenderer : Component {
	public Color color = Color.white;
}

public class Animation : Component {
	public string played;
	/// <summary>
	/// Only records the clip name; nothing animates, unlike Unity.
	/// </summary>
	public void Play(string clip){ played = clip; }
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class Camera : Behaviour {
	public Ray ScreenPointToRay(Vector2 point){
		// Adds the point to the camera position without projection, unlike Unity.
		return new Ray { origin = transform.position + new Vector3(point.x, point.y, 0) };
	}
}

public class MonoBehaviour : Behaviour {
	internal bool started;
	Dictionary<IEnumerator, float> waiting = new();

	public static Component FindObjectOfType(Type type){
		return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
	}

	public void StartCoroutine(string name){
		Step((IEnumerator)Call(name));
	}

	void Step(IEnumerator routine){
		if(routine.MoveNext())
			waiting[routine] = Engine.time + ((WaitForSeconds)routine.Current).seconds;
	}

	internal void Resume(){
		foreach(IEnumerator routine in waiting.Keys.Where(r => waiting[r] <= Engine.time).ToList()){
			waiting.Remove(routine);
			Step(routine);
		}
	}

	internal object Call(string name){
		MethodInfo method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		return method == null ? null : method.Invoke(this, null);
	}
}

// Unity's player loop, in scaled time.
public static class Engine {
	public static List<GameObject> objects = new();
	internal static float time;

	static List<MonoBehaviour> Running(){
		return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
	}

	public static void Frame(float seconds){
		Time.deltaTime = seconds * Time.timeScale;
		time += Time.deltaTime;
		foreach(MonoBehaviour b in Running().Where(b => !b.started)){
			b.started = true;
			b.Call("Start");
		}
		foreach(MonoBehaviour b in Running().Where(b => b.started)){
			b.Call("Update");
			b.Resume();
		}
	}
}
