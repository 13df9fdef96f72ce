// Stand-in for the game engine's UnityEngine API, which no registry serves: only the members that
// the scripts in src/ and the host in example/ call. Nothing here draws, plays sound or reads a device;
// the host in example/ loads the levels and runs the frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z);

	public record struct Color(float r, float g, float b)
	{
		public static Color black => new Color(0F, 0F, 0F);
		public static Color white => new Color(1F, 1F, 1F);
	}

	public record struct Rect(float x, float y, float width, float height);

	public enum KeyCode { None, Escape }

	public class GameObject
	{
		public readonly string name;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T) GetComponent(typeof(T));

		// Calls the named method on each component that has it, as the engine calls Awake, Update and the rest.
		public void SendMessage(string methodName)
		{
			foreach (Component component in components)
			{
				component.GetType().GetMethod(methodName, Type.EmptyTypes)?.Invoke(component, null);
			}
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.GetComponent<Renderer>();
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Material
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioClip { }

	public class AudioSource : Component
	{
		// There is no audio device here: nothing is played.
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public static class PlayerPrefs
	{
		// Kept for the whole run, across level loads.
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Application
	{
		// What the scripts asked for in this frame; the host acts on it after the frame.
		public static int? levelAsked;
		public static bool quitAsked;

		public static void LoadLevel(int index) => levelAsked = index;
		public static void Quit() => quitAsked = true;
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public static class GUI
	{
		// The renderer's stand-in: each label is one line of text.
		public static void Label(Rect position, string text, GUIStyle style) => Console.WriteLine(text);
	}

	public static class Screen
	{
		public static int width => 800;
		public static int height => 600;
	}

	public static class Input
	{
		// The key that the host delivers in the current frame.
		public static KeyCode frameKey;

		public static bool GetKeyDown(KeyCode key) => key == frameKey;
	}

	public static class Time
	{
		// The current frame's time, set by the host.
		public static float deltaTime;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The max is excluded.
		public static int Range(int min, int max) => random.Next(min, max);
	}
}
