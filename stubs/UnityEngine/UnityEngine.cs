// A stand-in for the Unity engine: only what the scripts in src/ call, so that they build and run.
// It renders nothing and loads no scene; the caller starts the scripts, runs frames and hands in clicks.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class ExecuteInEditModeAttribute : Attribute { }

	public class Object
	{
		public string name;
	}

	// Blank placeholders: a name, no pixels.
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public struct Color
	{
		public float r, g, b, a;
	}

	public class Material : Object
	{
		public Color color = new Color { r = 1, g = 1, b = 1, a = 1 };
		public Texture mainTexture;

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward => new Vector3(0, 0, 1);
	}

	public class GameObject : Object
	{
		// Every object that exists, as the engine's scene holds them.
		internal static readonly List<GameObject> all = new List<GameObject>();
		readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		internal T Get<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public Renderer renderer => Get<Renderer>();

		// Stand-in objects have no children, so only the object itself changes.
		public void SetActiveRecursively(bool state) => activeSelf = state;

		public static GameObject[] FindGameObjectsWithTag(string tag) =>
			all.Where(o => o.activeSelf && o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;

		public bool CompareTag(string tag) => gameObject.tag == tag;
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		public Vector3 position;

		// Stand-in objects are never rotated, so a direction comes back as it is.
		public Vector3 TransformDirection(Vector3 direction) => direction;
	}

	public class Renderer : Component
	{
		Material own;

		// The material asset, shared with every renderer that uses it.
		public Material sharedMaterial;

		// This renderer's own copy, made from the shared one at first use.
		public Material material => own ??= new Material(sharedMaterial);
	}

	// A sphere of radius 0.5 round its object's position.
	public class Collider : Component { }

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		const float radius = 0.5f;

		// The nearest collider of an active object that the ray meets in front of its origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = default;
			var nearest = float.MaxValue;
			var length = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			foreach (var o in GameObject.all)
			{
				var collider = o.Get<Collider>();
				if (collider == null || !o.activeSelf)
					continue;
				var c = o.transform.position;
				float dx = c.x - origin.x, dy = c.y - origin.y, dz = c.z - origin.z;
				var along = (dx * direction.x + dy * direction.y + dz * direction.z) / length;
				var apart = dx * dx + dy * dy + dz * dz - along * along;
				if (apart > radius * radius)
					continue;
				var distance = along - MathF.Sqrt(radius * radius - apart);
				if (distance >= 0 && distance < nearest)
				{
					nearest = distance;
					hit.collider = collider;
				}
			}
			return hit.collider != null;
		}
	}

	public static class PlayerPrefs
	{
		// Kept in memory for the run.
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) => values.GetValueOrDefault(key);

		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// No scene is loaded: scenes are not written.
		public static void LoadLevel(string name)
		{
			Debug.Log("LoadLevel " + name);
			loadedLevelName = name;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public static class GUI
	{
		// The mouse click that the caller hands in for this OnGUI call, or none.
		public static (float x, float y)? click;

		public static bool Button(Rect position, Texture image) => Clicked(position);

		public static bool Button(Rect position, string text) => Clicked(position);

		static bool Clicked(Rect r) => click is var (x, y) && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
	}
}
