// A plain stand-in for the Unity engine, which can't run here: only the members that src/ and example/ call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		// The components of the loaded scene, in the order they were added.
		internal static List<Component> sceneComponents = new List<Component>();

		/// <summary>
		/// Stands in for loading a scene: the previous scene's objects are no longer found.
		/// </summary>
		public static void NewScene() {
			sceneComponents = new List<Component>();
		}

		public static T FindObjectOfType<T>() where T : Object {
			return sceneComponents.OfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return sceneComponents.OfType<T>().ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class GameObject : Object {
		public string name;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			sceneComponents.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Looks in this object first, then in its children, depth first.
		/// </summary>
		public T GetComponentInChildren<T>() {
			T found = GetComponent<T>();
			foreach (Transform child in transform) {
				if (found == null) {
					found = child.gameObject.GetComponentInChildren<T>();
				}
			}
			return found;
		}
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		/// <summary>
		/// Walks the children, as foreach over a Transform does.
		/// </summary>
		public IEnumerator GetEnumerator() {
			return children.GetEnumerator();
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// The upper bound is excluded.
		/// </summary>
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Mathf {
		public static int FloorToInt(float f) {
			return (int)System.Math.Floor(f);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine(message);
		}
	}

	/// <summary>
	/// The device's screen, set by the host; a portrait 1080 x 1920 when not set.
	/// </summary>
	public static class Screen {
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
	}
}

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
	}

	public class Slider : MonoBehaviour {
		public float value;
	}
}
