// Stand-in for the Unity engine, the host that runs the scripts: only the members they call, and the frame loop.
// There are no animation files here: every clip lasts one second of scaled time divided by its speed,
// and a clip with none queued after it plays on. The speaker and the app store print what they get.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public float magnitude => MathF.Sqrt(x * x + y * y);

		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2 { x = a.x - b.x, y = a.y - b.y };
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;

		/// <summary>
		/// Euler keeps the angles as given, so eulerAngles reads back -10 as -10, unlike Unity,
		/// which returns each angle in 0 to 360.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public class GameObject
	{
		public bool active = true;

		public Transform transform;

		List<Component> components = new();

		public GameObject()
		{
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject => this;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			PlayerLoop.components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	// No parenting here: every object is a root, so localPosition is position.
	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion localRotation;

		public Vector3 localPosition { get => position; set => position = value; }

		public void Translate(Vector3 translation) => position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(routine);
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Component
	{
		public string playing;

		string queued;

		float left;

		Dictionary<string, AnimationState> states = new();

		public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();

		/// <summary>
		/// The clip switches at once with no blend, unlike Unity's CrossFade, which fades over 0.3
		/// seconds by default.
		/// </summary>
		public void CrossFade(string name)
		{
			playing = name;
			queued = null;
			left = 1f / this[name].speed;
		}

		public void CrossFadeQueued(string name) => queued = name;

		public bool IsPlaying(string name) => playing == name;

		internal void Advance()
		{
			left -= Time.deltaTime;
			if (left <= 0f && queued != null)
			{
				CrossFade(queued);
			}
		}
	}

	public class AudioClip
	{
		public string name;
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine(clip.name);
	}

	public class Collider : Component
	{
	}

	public enum TouchPhase
	{
		Began,
		Moved
	}

	public struct Touch
	{
		public TouchPhase phase;

		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static int touchCount => touches.Length;
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f;
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);

		public static float Sign(float f) => f >= 0f ? 1f : -1f;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine(url);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and survive PlayerLoop.Clear, unlike Unity's PlayerPrefs,
		/// which are saved between runs.
		/// </summary>
		static Dictionary<string, int> values = new();

		public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var value) ? value : defaultValue;

		public static void SetInt(string key, int value) => values[key] = value;
	}

	// The frame loop that Unity runs, and what it hands the scripts' methods, found by name.
	public static class PlayerLoop
	{
		public static List<Component> components = new();

		static List<(IEnumerator routine, float until)> routines = new();

		/// <summary>
		/// Only public methods are found, so a script's private Start, Update or OnTriggerEnter is
		/// never called here, unlike Unity, which calls those too.
		/// </summary>
		public static void Send(Component component, string method, params object[] args) => component.GetType().GetMethod(method)?.Invoke(component, args);

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				routines.Add((routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0f)));
			}
		}

		public static void Run(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			var waiting = routines.ToArray();
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Send(behaviour, "Main");
					Send(behaviour, "Start");
				}
				Send(behaviour, "Update");
			}
			foreach (var entry in waiting.Where(entry => entry.until <= Time.time))
			{
				routines.Remove(entry);
				Resume(entry.routine);
			}
			foreach (var animation in components.OfType<Animation>())
			{
				animation.Advance();
			}
		}

		// A scene loads: the earlier objects leave the loop, Time and Input start again.
		public static void Clear()
		{
			components.Clear();
			routines.Clear();
			Time.time = 0f;
			Time.timeScale = 1f;
			Input.touches = new Touch[0];
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
