// A stand-in for the Unity engine, not the engine itself: the objects of a scene and their components,
// with only the members that the game's scripts and the host's part call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Puts a copy of a prefab into the scene: same name and tag, a copy of each component with its
		/// field values, pointed at the new object.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject prefab = (GameObject) original;
			GameObject copy = new GameObject(prefab.name);
			copy.tag = prefab.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in prefab.components) copy.components.Add(component.Copy(copy));
			Camera camera = Camera.main;
			string screen = string.Empty;
			if (camera != null) {
				Vector3 point = camera.WorldToScreenPoint(position);
				screen = string.Format(Engine.culture, ", click {0:F0} {1:F0}", point.x, point.y);
			}
			Engine.Log(copy.name + " appears at " + position + screen);
			return copy;
		}
		public static void Destroy (Object obj) {
			Destroy(obj, 0);
		}
		/// <summary>
		/// The object leaves the scene at the end of the frame in which t seconds have gone by; the
		/// earliest request wins.
		/// </summary>
		public static void Destroy (Object obj, float t) {
			GameObject gameObject = (GameObject) obj;
			gameObject.removeAt = Math.Min(gameObject.removeAt, Engine.ms + Engine.Milliseconds(t));
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal long removeAt = long.MaxValue;

		/// <summary>
		/// A new object is in the scene, as in Unity; Engine.Prefab takes a prefab out of it.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
		}
		public bool activeSelf { get; private set; } = true;
		/// <summary>
		/// A hidden parent hides what it holds.
		/// </summary>
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive (bool value) {
			if (value != activeSelf && Engine.objects.Contains(this)) Engine.Log(name + (value ? " shown" : " hidden"));
			activeSelf = value;
		}
		public T GetComponent<T> () {
			return (T) (object) components.Find(typeof(T).IsInstanceOfType);
		}
		public Component AddComponent (Type type) {
			Component component = (Component) Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T AddComponent<T> () where T : Component {
			return (T) AddComponent(typeof(T));
		}
		/// <summary>
		/// Calls the named method of each script on this object that has it.
		/// </summary>
		public void SendMessage (string methodName) {
			foreach (Component component in components.ToArray()) Engine.Call(component, methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform {
			get { return gameObject.transform; }
		}
		public string tag {
			get { return gameObject.tag; }
		}
		internal bool started;

		internal Component Copy (GameObject owner) {
			Component copy = (Component) MemberwiseClone();
			copy.gameObject = owner;
			copy.started = false;
			return copy;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
	}

	/// <summary>
	/// The engine finds and calls a script's own Start and Update by name; this declares neither.
	/// </summary>
	public class MonoBehaviour : Component {
		public void Invoke (string methodName, float time) {
			Engine.Schedule(this, Engine.Milliseconds(time), () => Engine.Call(this, methodName));
		}
		/// <summary>
		/// Runs the coroutine at once up to its first yield; a WaitForSeconds resumes it that many
		/// seconds later, anything else in the next frame.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			if (!routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			long after = wait == null ? Engine.step : Engine.Milliseconds(wait.seconds);
			Engine.Schedule(this, after, () => StartCoroutine(routine));
		}
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Draws nothing: there is no picture, only the sorting layer that the scripts set.
	/// </summary>
	public class Renderer : Component {
		private string layer = "Default";

		public string sortingLayerName {
			get { return layer; }
			set {
				layer = value;
				Engine.Log(gameObject.name + " sorting layer " + value);
			}
		}
	}

	/// <summary>
	/// A sound is only a name.
	/// </summary>
	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot (AudioClip clip) {
			played.Add(clip);
			Engine.Log("sound " + clip.name);
		}
	}

	/// <summary>
	/// What a ray can hit: a sphere around the object's position.
	/// </summary>
	public class SphereCollider : Component {
		public float radius = 0.5f;
	}
}
