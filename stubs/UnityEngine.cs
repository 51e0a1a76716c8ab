// A plain stand-in for the Unity engine and for the Unity Ads network, not the engine itself:
// only the members that the game's scripts, the example and the tests call. No ad network is
// reachable here, so no ad is ever ready unless a test's own call makes one ready.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		/// <summary>
		/// Only a null reference counts as false here, whereas Unity also gives false for a
		/// destroyed object.
		/// </summary>
		public static implicit operator bool(Object exists) { return (object)exists != null; }
	}

	public class GameObject : Object {
		private readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// Only the flag changes; unlike Unity, no OnEnable or OnDisable is called.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// A method found on no component is skipped silently, whereas Unity by default logs an
		/// error when a message has no receiver.
		/// </summary>
		public void SendMessage(string methodName) {
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					method.Invoke(component, null);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public T GetComponentInParent<T>() where T : Component {
			for (Transform t = transform; t; t = t.parent) {
				T component = t.GetComponent<T>();
				if (component != null) {
					return component;
				}
			}
			return null;
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class Camera : Behaviour { }

	public class Transform : Component {
		private Transform _parent;
		private readonly List<Transform> children = new List<Transform>();
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Transform parent {
			get { return _parent; }
			set {
				if (_parent) {
					_parent.children.Remove(this);
				}
				_parent = value;
				if (value) {
					value.children.Add(this);
				}
			}
		}

		public Transform root { get { return _parent ? _parent.root : this; } }

		public Transform GetChild(int index) { return children[index]; }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

		public void Translate(Vector3 translation) { position = position + rotation * translation; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }

		public static float Distance(Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString() { return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})"); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		// A turn about the y axis (yaw) after one about the x axis (pitch), so that forward
		// points along the given direction with no roll.
		public static Quaternion LookRotation(Vector3 forward) {
			float yaw = MathF.Atan2(forward.x, forward.z) / 2;
			float pitch = MathF.Atan2(-forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
			return new Quaternion(MathF.Cos(yaw) * MathF.Sin(pitch), MathF.Sin(yaw) * MathF.Cos(pitch), -MathF.Sin(yaw) * MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
		}

		// Rotates the vector: v + 2w(q x v) + 2q x (q x v).
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		private static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	}

	public class Animation : Behaviour {
		private string clip;
		public void Play(string animation) { clip = animation; }
		public bool IsPlaying(string name) { return clip == name; }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// The values live only in memory for the process, not on disk as in Unity.
		/// </summary>
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// A fixed frame of 0.02 seconds scaled by timeScale, where Unity measures the real frame
		/// time.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Application {
		public static string loadedLevelName { get; private set; } = "";
		/// <summary>
		/// Only the name is recorded and logged; no scene is loaded.
		/// </summary>
		public static void LoadLevel(string name) {
			loadedLevelName = name;
			Debug.Log("Loading scene " + name);
		}
		public static void OpenURL(string url) { Debug.Log("Opening URL " + url); }
		public static void Quit() { Debug.Log("Quitting the application"); }
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		/// <summary>
		/// Not clamped, so values such as 2.5 are kept, unlike Unity's Image, which clamps
		/// fillAmount to the range 0 to 1.
		/// </summary>
		public float fillAmount { get; set; } = 1;
	}
}

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		private static bool ready;
		public static void MakeReadyForTest() { ready = true; }
		public static bool IsReady() { return ready; }
		public static void Show() {
			ready = false;
			Debug.Log("Showing a video ad");
		}
	}
}
