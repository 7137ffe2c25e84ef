// The host's part, which Unity plays for the game: it builds the scenes Title and PlayWindow in code with
// the stand-in in stubs/UnityEngine, runs the frames and hands on the player's commands, one a line:
// press NAME, click X Y, wait S. Art and sound are blank placeholders: a prefab is an object with a
// Renderer and no picture, an AudioClip is a name.
using UnityEngine;
using UnityEngine.UI;
using System;

public static class Program {

	public static void Main () {
		Register();
		Engine.Load("Title");
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 2 && word[0] == "press") Press(word[1]);
			else if (word.Length == 3 && word[0] == "click") Engine.Click(Number(word[1]), Number(word[2]));
			else if (word.Length == 2 && word[0] == "wait") Engine.Wait(Number(word[1]));
			else if (word.Length > 0) Console.WriteLine("commands: press NAME, click X Y, wait S");
		}
	}
	public static void Register () {
		Engine.scenes["Title"] = Title;
		Engine.scenes["PlayWindow"] = PlayWindow;
	}
	/// <summary>
	/// Presses the shown button NAME in the next frame, calling its script's main () as the button's
	/// On Click would.
	/// </summary>
	public static bool Press (string name) {
		GameObject button = Engine.objects.Find(o => o.name == name && o.activeInHierarchy && o.GetComponent<Button>() != null);
		if (button == null) {
			Console.WriteLine("no shown button " + name);
			return false;
		}
		Engine.Frame();
		button.SendMessage("main");
		return true;
	}
	private static float Number (string text) {
		return float.Parse(text, Engine.culture);
	}

	private static void Title () {
		MainCamera();
		GameObject start = ButtonObject("Start", null);
		start.AddComponent<GamePlay>().buttonSound = Clip("button");
		new GameObject("MouseEffect").AddComponent<MouseSynchronizeObjectScript>().Prefab = Prefab("Effect");
	}
	private static void PlayWindow () {
		GameObject camera = MainCamera();
		camera.AddComponent<AudioSource>();
		Shot shot = camera.AddComponent<Shot>();
		shot.shotSound = Clip("shot");
		shot.score = Label("Score", null);
		shot.bakuhatu = Prefab("Explosion");
		GameObject system = new GameObject("GameSystem");
		system.AddComponent<AudioSource>();
		GameSystem game = system.AddComponent<GameSystem>();
		game.StartHoissur = Clip("start whistle");
		game.EndHoissur = Clip("end whistle");
		game.ready = Label("Ready", null);
		game.timer = Label("Timer", null);
		game.resultTitle = new GameObject("ResultTitle");
		game.canvas = new GameObject("ResultPanel");
		game.result = Label("ResultScore", game.canvas);
		ButtonObject("Retry", game.canvas).AddComponent<GameRetry>().buttonSound = Clip("button");
		ButtonObject("End", game.canvas).AddComponent<GameEnd>().buttonSound = Clip("button");
		game.bakudan = new GameObject("Bombs");
		game.bakudan.SetActive(false);
		for (int i = 0; i < 2; i++) {
			GameObject bomb = new GameObject("Bomb");
			bomb.tag = "Bakudan";
			bomb.AddComponent<SphereCollider>().radius = 0.4f;
			bomb.AddComponent<Renderer>();
			bomb.transform.position = new Vector3(6 * i - 3, -3.5f, -1);
			bomb.transform.parent = game.bakudan.transform;
		}
		new GameObject("ClickEffect").AddComponent<ClickPositionCreatePrefabScript>().Prefab = Prefab("HitEffect");
		GameObject[] animals = { Animal("Rabbit"), Animal("Bear"), Animal("Pig") };
		// Nine spawners in each of the three bands that DestroyObject reads.
		Vector3[] bands = { new Vector3(-4, 0, 0), new Vector3(-4, 2, 0), new Vector3(-4, -2, -2) };
		for (int n = 1; n <= 27; n++) {
			GameObject spawner = new GameObject("Spowner" + n);
			spawner.transform.position = bands[(n - 1) / 9] + new Vector3((n - 1) % 9, 0, 0);
			Type type = typeof(GameSystem).Assembly.GetType("Spowner" + n);
			type.GetField("ballPrefab").SetValue(spawner.AddComponent(type), animals);
		}
	}

	/// <summary>
	/// The scene's camera, 10 units behind the plane z = 0, looking along +z.
	/// </summary>
	private static GameObject MainCamera () {
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		return camera;
	}
	private static GameObject Label (string name, GameObject parent) {
		GameObject label = new GameObject(name);
		label.AddComponent<Text>();
		if (parent != null) label.transform.parent = parent.transform;
		return label;
	}
	private static GameObject ButtonObject (string name, GameObject parent) {
		GameObject button = new GameObject(name);
		button.AddComponent<Button>();
		button.AddComponent<AudioSource>();
		if (parent != null) button.transform.parent = parent.transform;
		return button;
	}
	private static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}
	/// <summary>
	/// A blank placeholder for a picture, which DestroyObject removes 3 s after it appears.
	/// </summary>
	private static GameObject Prefab (string name) {
		GameObject prefab = Engine.Prefab(new GameObject(name));
		prefab.AddComponent<Renderer>();
		prefab.AddComponent<DestroyObject>();
		return prefab;
	}
	private static GameObject Animal (string name) {
		GameObject animal = Prefab(name);
		animal.tag = "Doubutu";
		animal.AddComponent<SphereCollider>().radius = 0.4f;
		return animal;
	}
}
