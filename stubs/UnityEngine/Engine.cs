// A stand-in for the Unity engine, not the engine itself: its clock and frames, the mouse, the camera,
// a ray against spheres, scene loading and Random, with only what the game's scripts and the host's
// part call. What a player would see or hear is printed, one line each, with the game time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// The host's side of the engine: it registers and loads scenes, runs the frames, clicks.
	/// </summary>
	public static class Engine {
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly CultureInfo culture = CultureInfo.InvariantCulture;
		/// <summary>
		/// The game clock in milliseconds, which each frame advances by a fixed step.
		/// </summary>
		public static long ms;
		public const long step = 20;
		private static readonly List<(long due, MonoBehaviour owner, Action run)> timers = new List<(long, MonoBehaviour, Action)>();
		private static Vector3? click;
		internal static string sceneToLoad;

		/// <summary>
		/// Every object of the scene goes and the named scene is built from what the host registered.
		/// </summary>
		public static void Load (string name) {
			objects.Clear();
			timers.Clear();
			Log("scene " + name + " loads");
			scenes[name]();
		}
		/// <summary>
		/// A prefab is not in the scene: it gets no Update and can't be hit.
		/// </summary>
		public static GameObject Prefab (GameObject prefab) {
			objects.Remove(prefab);
			return prefab;
		}
		/// <summary>
		/// The left mouse button goes down at this screen point in the next frame, which runs now.
		/// </summary>
		public static void Click (float x, float y) {
			click = new Vector3(x, y, 0);
			Frame();
		}
		public static void Wait (float seconds) {
			long end = ms + Milliseconds(seconds);
			while (ms < end) Frame();
		}
		public static void Frame () {
			ms += step;
			Input.down = click != null;
			if (click != null) Input.mousePosition = click.Value;
			click = null;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects) {
				if (!gameObject.activeInHierarchy) continue;
				foreach (Component component in gameObject.components) {
					if (component is MonoBehaviour script) scripts.Add(script);
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (script.started) continue;
				script.started = true;
				Call(script, "Start");
			}
			foreach (MonoBehaviour script in scripts) Call(script, "Update");
			while (true) {
				int next = -1;
				for (int i = 0; i < timers.Count; i++) {
					if (timers[i].due <= ms && (next < 0 || timers[i].due < timers[next].due)) next = i;
				}
				if (next < 0) break;
				var timer = timers[next];
				timers.RemoveAt(next);
				if (objects.Contains(timer.owner.gameObject)) timer.run();
			}
			foreach (GameObject gameObject in objects.ToArray()) {
				if (gameObject.removeAt > ms) continue;
				objects.Remove(gameObject);
				Log(gameObject.name + " removed");
			}
			if (sceneToLoad != null) {
				string name = sceneToLoad;
				sceneToLoad = null;
				Load(name);
			}
		}
		internal static long Milliseconds (float seconds) {
			return (long) Math.Round(seconds * 1000.0);
		}
		internal static void Schedule (MonoBehaviour owner, long after, Action run) {
			timers.Add((ms + after, owner, run));
		}
		internal static void Call (Component component, string methodName) {
			MethodInfo method = component.GetType().GetMethod(methodName, Type.EmptyTypes);
			if (method != null) method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
		internal static void Log (string text) {
			Console.WriteLine(string.Format(culture, "[{0,6:F2}] {1}", ms / 1000.0, text));
		}
	}

	public static class Application {
		public static void LoadLevel (string name) {
			Engine.sceneToLoad = name;
		}
	}

	public static class Input {
		internal static bool down;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && down;
		}
	}

	/// <summary>
	/// A perspective camera at its transform's position, looking along +z over a fixed screen.
	/// </summary>
	public class Camera : Component {
		public float fieldOfView = 60;
		public int pixelWidth = 800;
		public int pixelHeight = 600;

		/// <summary>
		/// The first shown camera of the scene.
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject gameObject in Engine.objects) {
					Camera camera = gameObject.GetComponent<Camera>();
					if (camera != null && gameObject.activeInHierarchy) return camera;
				}
				return null;
			}
		}
		// World units a pixel covers at this distance in front of the camera.
		private float UnitsPerPixel (float distance) {
			return distance * (float) Math.Tan(fieldOfView * Math.PI / 360) / (pixelHeight / 2f);
		}
		/// <summary>
		/// position.z is the distance in front of the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float units = UnitsPerPixel(position.z);
			return transform.position + new Vector3((position.x - pixelWidth / 2f) * units, (position.y - pixelHeight / 2f) * units, position.z);
		}
		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 offset = position - transform.position;
			float units = UnitsPerPixel(offset.z);
			return new Vector3(pixelWidth / 2f + offset.x / units, pixelHeight / 2f + offset.y / units, offset.z);
		}
		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1)) - transform.position);
		}
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Transform transform;
		public Vector3 point;
	}

	public static class Physics {
		/// <summary>
		/// The nearest shown object with a SphereCollider that the ray meets within maxDistance.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (GameObject gameObject in Engine.objects) {
				SphereCollider collider = gameObject.GetComponent<SphereCollider>();
				if (collider == null || !gameObject.activeInHierarchy) continue;
				Vector3 offset = ray.origin - gameObject.transform.position;
				float half = Vector3.Dot(offset, ray.direction);
				float square = half * half - Vector3.Dot(offset, offset) + collider.radius * collider.radius;
				if (square < 0) continue;
				float root = (float) Math.Sqrt(square);
				float distance = -half - root;
				if (distance < 0) distance = -half + root;
				if (distance < 0 || distance > nearest) continue;
				nearest = distance;
				hitInfo.transform = gameObject.transform;
				hitInfo.point = ray.origin + ray.direction * distance;
			}
			return hitInfo.transform != null;
		}
	}

	public static class Debug {
		/// <summary>
		/// Unity draws it only in its editor: nothing to do here.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end) {
		}
	}

	public static class Random {
		private static readonly System.Random random = new System.Random();

		/// <summary>
		/// From min up to max, max excluded.
		/// </summary>
		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}
}
