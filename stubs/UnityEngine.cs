// Stand-in for the Unity engine (UnityEngine): the members that src/ calls, and the engine's own
// part that runs the scripts: Engine.Frame plays one frame, messages are found by name, and
// Application.LoadLevel clears the level. No physics, rendering or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed, kept;

		// False for null and for a destroyed object.
		public static implicit operator bool (Object o) { return o is not null && !o.destroyed; }

		public static void Destroy (Object o)
		{
			o.destroyed = true;
			Engine.objects.Remove(o as GameObject);
		}

		public static void DontDestroyOnLoad (Object o) { o.kept = true; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		// inspector sets the component's fields before its Awake, as a scene's saved values are.
		public T AddComponent<T> (Action<T> inspector = null) where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			inspector?.Invoke(component);
			component.Send("Awake", null);
			return component;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public void SendMessage (string methodName, object value)
		{
			foreach (Component component in components.ToArray())
				component.Send(methodName, value);
		}

		public static GameObject FindGameObjectWithTag (string tag) { return Engine.objects.Find(o => o.tag == tag); }
	}

	public class Component : Object {
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		// Calls the script's message method of that name, private or not, while its object lives.
		internal void Send (string message, object value)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && !gameObject.destroyed)
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class MonoBehaviour : Component { }
	public class Collider : Component { }
	public class GUITexture : Component { public Texture texture; }
	public class Texture : Object { }
	public class GUIStyle { }

	public class Transform {
		public Vector3 position, eulerAngles;
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Time {
		public static float time, deltaTime, timeSinceLevelLoad;
	}

	public static class Screen {
		public const int width = 1024, height = 768;
	}

	public static class Input {
		internal static string[] keys = new string[0];
		public static Touch[] touches = new Touch[0];
		public static bool GetKeyDown (string name) { return keys.Contains(name); }
	}

	public static class GUI {
		// True for the first button drawn this frame whose rectangle holds the frame's click.
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			if (Engine.click is not Vector2 click || click.x < position.x || click.x >= position.x + position.width
				|| click.y < position.y || click.y >= position.y + position.height)
				return false;
			Engine.click = null;
			return true;
		}
	}

	public static class Application {
		public static string loadedLevelName = "";
		public static bool isPlaying = true;

		// Scenes are the host's: it puts the new level's objects in once this returns.
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			foreach (GameObject o in Engine.objects.ToArray())
				if (!o.kept)
					Object.Destroy(o);
			Time.timeSinceLevelLoad = 0;
		}

		public static void Quit () { isPlaying = false; }
	}

	// The engine's own loop, which the host drives: one call is one frame with its input (key names
	// pressed down in it, its touches, and a click in GUI coordinates, y down).
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		internal static Vector2? click;

		public static void Frame (float seconds, string[] keys = null, Touch[] touches = null, Vector2? click = null)
		{
			Time.deltaTime = seconds;
			Time.time += seconds;
			Time.timeSinceLevelLoad += seconds;
			Input.keys = keys ?? new string[0];
			Input.touches = touches ?? new Touch[0];
			Engine.click = click;
			foreach (Component component in Components())
				if (!component.started) {
					component.started = true;
					component.Send("Start", null);
				}
			foreach (Component component in Components())
				component.Send("Update", null);
			foreach (Component component in Components())
				component.Send("OnGUI", null);
		}

		static Component[] Components () { return objects.SelectMany(o => o.components).ToArray(); }
	}
}
