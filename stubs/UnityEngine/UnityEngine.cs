// A plain stand-in for the Unity engine, which can't be had here: only the members that src/ calls,
// plus Application.Frame, the frame loop that the host (the example, the tests) runs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

public class Object {
	public string name;
}

public class AudioClip : Object {
	public float length;
}

public class Texture2D : Object {
}

public class Material {
	public Texture2D mainTexture;
}

public class GameObject : Object {
	public static List<GameObject> scene = new List<GameObject>();
	public List<Component> components = new List<Component>();

	public GameObject(string name) {
		this.name = name;
		scene.Add(this);
	}

	public static GameObject Find(string name) {
		return scene.Find(o => o.name == name);
	}

	public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }

	public Component GetComponent(Type type) {
		return components.Find(type.IsInstanceOfType);
	}

	public T AddComponent<T>() where T : Component {
		return (T)AddComponent(typeof(T));
	}

	public Component AddComponent(Type type) {
		foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			if (GetComponent(required.type) == null)
				AddComponent(required.type);
		Component component = (Component)Activator.CreateInstance(type);
		component.gameObject = this;
		components.Add(component);
		return component;
	}
}

public class Component : Object {
	public GameObject gameObject;

	public AudioSource audio { get { return (AudioSource)gameObject.GetComponent(typeof(AudioSource)); } }
}

public class Renderer : Component {
	/// <summary>
	/// Unity's Renderer.material makes a copy of the shared material on first use. This stub keeps
	/// a plain field.
	/// </summary>
	public Material material = new Material();
}

// No sound device here: it keeps the clips played.
public class AudioSource : Component {
	public List<AudioClip> played = new List<AudioClip>();

	public void PlayOneShot(AudioClip clip) {
		played.Add(clip);
	}
}

public class RequireComponent : Attribute {
	public Type type;

	public RequireComponent(Type type) {
		this.type = type;
	}
}

public class WaitForSeconds {
	public float seconds;

	public WaitForSeconds(float seconds) {
		this.seconds = seconds;
	}
}

public class MonoBehaviour : Component {
	// each waiting coroutine, with the time it wakes at
	public static Dictionary<IEnumerator, float> routines = new Dictionary<IEnumerator, float>();
	public bool started;

	public void StartCoroutine(IEnumerator routine) {
		Step(routine);
	}

	public static void Step(IEnumerator routine) {
		routines.Remove(routine);
		if (routine.MoveNext()) {
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			routines[routine] = Time.time + (wait == null ? Application.frameTime : wait.seconds);
		}
	}

	public void Call(string method) {
		GetType().GetMethod(method)?.Invoke(this, null);
	}
}

public static class Time {
	/// <summary>
	/// Unity's Time.time is read-only. Here it is a plain field that Frame moves on by frameTime.
	/// </summary>
	public static float time;
}

public static class Random {
	static System.Random random = new System.Random();

	public static int Range(int min, int max) {
		return random.Next(min, max);
	}
}

public static class Application {
	public const float frameTime = 0.1f;
	public static string loadedLevelName;

	// Scenes are not written: the current scene's objects and coroutines end, and nothing is loaded in their place.
	public static void LoadLevel(string name) {
		loadedLevelName = name;
		GameObject.scene.Clear();
		MonoBehaviour.routines.Clear();
	}

	// One frame: Main and Start once before a behaviour's first Update, then Update, then the coroutines whose wait is over.
	// Tells whether a coroutine still waits.
	public static bool Frame() {
		List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		foreach (GameObject o in GameObject.scene)
			foreach (Component c in o.components)
				if (c is MonoBehaviour b)
					behaviours.Add(b);
		foreach (MonoBehaviour b in behaviours)
			if (!b.started) {
				b.started = true;
				b.Call("Main");
				b.Call("Start");
			}
		foreach (MonoBehaviour b in behaviours)
			b.Call("Update");
		foreach (KeyValuePair<IEnumerator, float> r in new List<KeyValuePair<IEnumerator, float>>(MonoBehaviour.routines))
			if (r.Value <= Time.time && MonoBehaviour.routines.ContainsKey(r.Key))
				MonoBehaviour.Step(r.Key);
		Time.time += frameTime;
		return MonoBehaviour.routines.Count > 0;
	}
}
}

namespace UnityEngine.UI {

public class Text : MonoBehaviour {
	public string text;
}
}

namespace UnityScript.Lang {

// UnityScript's growable array
public class Array : System.Collections.ArrayList {
}
}
