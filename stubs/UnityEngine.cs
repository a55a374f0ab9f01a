// A plain stand-in for the Unity engine, which can't run here: only what the scripts in src/
// call, with Unity's behaviour where a script's result depends on it, and a frame loop
// (FrameLoop) in place of Unity's player. Nothing is rendered; AudioSource only logs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// A GameObject leaves the scene with its components; a component leaves its GameObject.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				FrameLoop.objects.Remove(go);
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			else if (obj is Component component)
				component.gameObject.components.Remove(component);
		}

		// As in Unity, a destroyed object tests false and compares equal to null.
		public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object obj && this == obj;
		public override int GetHashCode() => base.GetHashCode();
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			FrameLoop.objects.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => FrameLoop.objects.FirstOrDefault(go => go.activeSelf && go.name == name);

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		/// <summary>
		/// Calls methodName, public or not, on every component that has it.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= FrameLoop.call(c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal bool awake;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class ScriptableObject : Object { }

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public class AudioClip : Object { }

	public class Texture : Object { }

	/// <summary>
	/// Stands for the audio device: a clip played is written to the log.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Debug.Log("Sound: " + clip.name); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 gap = target - current;
			float distance = (float)Math.Sqrt(gap.x * gap.x + gap.y * gap.y + gap.z * gap.z);
			return distance <= maxDistanceDelta || distance == 0 ? target : current + gap * (maxDistanceDelta / distance);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion { w = 1 };

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			Quaternion q = new Quaternion { x = a.x + (b.x - a.x) * t, y = a.y + (b.y - a.y) * t, z = a.z + (b.z - a.z) * t, w = a.w + (b.w - a.w) * t };
			float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion { x = q.x / length, y = q.y / length, z = q.z / length, w = q.w / length };
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color white = new Color(1, 1, 1, 1);

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		/// <summary>
		/// min inclusive, max exclusive.
		/// </summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Application
	{
		public static void Quit() { FrameLoop.quit = true; }

		/// <summary>
		/// The setting PERSISTENT_DATA_PATH, else a folder in the user's home; made on first use.
		/// </summary>
		public static string persistentDataPath =>
			Directory.CreateDirectory(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
				?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-data")).FullName;
	}

	/// <summary>
	/// Unity's part: Awake once on each component of active objects, then Update on the enabled
	/// components of active objects, frame after frame until Application.Quit.
	/// </summary>
	public static class FrameLoop
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool quit { get; internal set; }

		public static void Step(float deltaTime = 1f / 60)
		{
			Time.deltaTime = deltaTime;
			// Copies, since scripts destroy and make objects inside Awake and Update.
			foreach (Component c in activeComponents())
				if (!c.awake && c)
				{
					c.awake = true;
					call(c, "Awake", null);
				}
			foreach (Component c in activeComponents())
				if (c.awake && c is Behaviour b && b.enabled && c && c.gameObject.activeSelf)
					call(c, "Update", null);
		}

		/// <summary>
		/// Runs frames of 1/60 s for that long, or until Application.Quit.
		/// </summary>
		public static void Run(float seconds)
		{
			for (int frame = (int)Math.Round(seconds * 60); frame > 0 && !quit; frame--)
				Step();
		}

		/// <summary>
		/// Empties the scene, for a new one.
		/// </summary>
		public static void Clear()
		{
			foreach (GameObject go in objects.ToArray())
				Object.Destroy(go);
			quit = false;
		}

		private static List<Component> activeComponents() =>
			objects.Where(go => go.activeSelf).SelectMany(go => go.components).ToList();

		/// <summary>
		/// Calls a method declared on the component's class or a base class, as Unity's messages do.
		/// </summary>
		internal static bool call(Component c, string methodName, object value)
		{
			for (Type type = c.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (method != null)
				{
					method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
					return true;
				}
			}
			return false;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
