// A stand-in for the Unity engine's UI, not the engine itself: a text and a button, with only what the
// game's scripts and the host's part call.
namespace UnityEngine.UI {
	/// <summary>
	/// A text that changes is printed.
	/// </summary>
	public class Text : Component {
		private string current = string.Empty;

		public string text {
			get { return current; }
			set {
				if (value != current) Engine.Log(gameObject.name + ": \"" + value + "\"");
				current = value;
			}
		}
	}

	/// <summary>
	/// Marks an object that the host can press; its On Click calls the scripts' main ().
	/// </summary>
	public class Button : Component {
	}
}
