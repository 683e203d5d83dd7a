// Stand-in for the Unity engine: the members the scripts call, a scene and a frame step. Nothing is drawn or collides.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
	bool dead;
	public virtual string name { get; set; }

	public static implicit operator bool(Object o) => o != null && !o.dead;

	/// <summary>
	/// Removes the object and its children at once and accepts only a GameObject; Unity defers
	/// destruction to the end of the frame and can also destroy components.
	/// </summary>
	public static void Destroy(Object o){
		var g = (GameObject)o;
		foreach(var t in g.transform.children.ToList())
			Destroy(t.gameObject);
		foreach(var c in g.parts)
			c.dead = true;
		g.dead = true;
		GameObject.scene.Remove(g);
	}

	public static Object Instantiate(Object o) => Copy((GameObject)o, null);

	static GameObject Copy(GameObject o, Transform parent){
		var g = new GameObject(o.name);
		g.transform.parent = parent;
		g.transform.localPosition = o.transform.localPosition;
		foreach(var c in o.parts.Skip(1)){
			// A shallow copy that keeps the awoken and started flags, so clones get no Awake or
			// Start, unlike Unity.
			var k = (Component)c.MemberwiseClone();
			k.gameObject = g;
			g.parts.Add(k);
		}
		foreach(var t in o.transform.children)
			Copy(t.gameObject, g.transform);
		return g;
	}
}

public class GameObject : Object {
	public static List<GameObject> scene = new();
	internal List<Component> parts = new();
	public Transform transform;
	public string tag;
	public bool activeSelf = true;

	public GameObject(string name){
		this.name = name;
		transform = AddComponent<Transform>();
		scene.Add(this);
	}

	public bool activeInHierarchy => activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
	public void SetActive(bool value) => activeSelf = value;
	public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();

	public T AddComponent<T>() where T : Component, new(){
		var c = new T { gameObject = this };
		parts.Add(c);
		return c;
	}

	/// <summary>
	/// A missing method is skipped silently; Unity by default reports an error.
	/// </summary>
	public void SendMessage(string method, object value){
		foreach(var b in parts.OfType<MonoBehaviour>().ToList())
			b.Call(method, value);
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component {
	Transform up;
	internal List<Transform> children = new();
	public Vector3 localPosition, localScale = new Vector3(1f, 1f, 1f);

	public Transform parent {
		get => up;
		set {
			if(up) up.children.Remove(this);
			up = value;
			if(up) up.children.Add(this);
		}
	}

	/// <summary>
	/// World position is the local one here, ignoring parents, unlike Unity.
	/// </summary>
	public Vector3 position { get => localPosition; set => localPosition = value; }
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	static List<(MonoBehaviour b, IEnumerator e)> routines = new();
	bool awoken, started;

	public AudioSource audio => GetComponent<AudioSource>();
	public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

	internal void Call(string method, object value = null){
		var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		m?.Invoke(this, m.GetParameters().Length > 0 ? new[] { value } : null);
	}

	public void StartCoroutine(IEnumerator routine){
		if(routine.MoveNext())
			routines.Add((this, routine));
	}

	public void InvokeRepeating(string method, float delay, float rate) => StartCoroutine(Repeat(method, delay, rate));

	IEnumerator Repeat(string method, float delay, float rate){
		yield return new WaitForSeconds(delay);
		while(true){
			Call(method);
			yield return new WaitForSeconds(rate);
		}
	}

	static List<MonoBehaviour> Live() => GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.parts.OfType<MonoBehaviour>()).ToList();

	internal static void Wake(){
		foreach(var b in Live())
			if(b && !b.awoken){
				b.awoken = true;
				b.Call("Awake");
			}
	}

	internal static void Frame(){
		Wake();
		foreach(var b in Live())
			if(b && b.enabled){
				if(!b.started){
					b.started = true;
					b.Call("Start");
				}
				b.Call("Update");
			}
		Time.time += Time.deltaTime;
		foreach(var r in routines.ToList())
			if(!r.b || !(r.e.Current is WaitForSeconds w && Time.time < w.until) && !r.e.MoveNext())
				routines.Remove(r);
	}
}

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y){ this.x = x; this.y = y; }
	public static Vector2 zero => new();
	public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z = 0f){ this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
}

public class Collider2D : Behaviour { }
public class SpriteRenderer : Behaviour { }
public class Sprite : Object { }

public class Rigidbody2D : Component {
	public Vector2 velocity;
}

public class AudioSource : Behaviour {
	public void Play(){ }
}

public class WaitForSeconds {
	internal float until;
	public WaitForSeconds(float seconds) => until = Time.time + seconds;
}

public static class Time {
	/// <summary>
	/// Every frame lasts a fixed 1/32 s, where Unity measures real frame time.
	/// </summary>
	public static float deltaTime = 1f / 32f, time;
}

public static class Screen {
	public static int width, height;
}

public static class Random {
	static System.Random numbers = new();
	public static int Range(int min, int max) => numbers.Next(min, max);
}

public static class Debug {
	public static void Log(object message) => Console.Error.WriteLine(message);
}

public static class PlayerPrefs {
	/// <summary>
	/// Held in memory only; Unity keeps the values between runs.
	/// </summary>
	static Dictionary<string, int> saved = new();
	public static void SetInt(string key, int value) => saved[key] = value;
	public static int GetInt(string key, int value = 0) => saved.TryGetValue(key, out var v) ? v : value;
	public static void DeleteKey(string key) => saved.Remove(key);
	public static void DeleteAll() => saved.Clear();
}

public static class Application {
	public static string[] levels;
	public static Action<string> build;
	public static int loadedLevel;
	public static string loadedLevelName;
	public static bool quit;
	static string next;

	public static void LoadLevel(int index) => LoadLevel(index < levels.Length ? levels[index] : "" + index);
	public static void Quit() => quit = true;

	public static void LoadLevel(string name){
		if(levels.Contains(name))
			next = name;
		else
			Debug.Log("Level " + name + " is not in the build");
	}

	public static void Frame(){
		MonoBehaviour.Frame();
		if(next == null)
			return;
		foreach(var g in GameObject.scene.ToList())
			if(g) Object.Destroy(g);
		loadedLevel = Array.IndexOf(levels, next);
		loadedLevelName = next;
		next = null;
		build(loadedLevelName);
		MonoBehaviour.Wake();
	}
}
