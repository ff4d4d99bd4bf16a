// The host's part, which Unity plays on a device: it lays out the two scenes as their scene files
// would, runs the frames, and takes typed commands as the player's taps and the device's buttons.
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs the game from typed lines: Main launches, prints a status, and then passes each input line
/// to Command until Application.quit is set or input ends. Launch registers the Title and Main
/// builders in Engine.scenes and loads Title. Each builder creates and wires its own objects and
/// stores the bird and score text in the shared static fields. Command turns words into messages
/// and frames, then reports through Status, which needs a loaded scene.
/// </summary>
public static class Host {
	/// <summary>
	/// Set by the scene builders; score is set only by MainScene.
	/// </summary>
	public static GameObject bird;
	public static GUIText score;

	public static void Main (string[] args) {
		Launch (args);
		System.Console.WriteLine (Status ());
		string line;
		while (!Application.quit && (line = System.Console.ReadLine ()) != null) System.Console.WriteLine (Command (line));
	}

	// Sets the screen from WIDTHxHEIGHT (1920x1080 if none) and opens the title.
	public static void Launch (params string[] args) {
		// '1280x1024' gives width 1280 and height 1024; text without an x, or with a non-number,
		// throws.
		var size = (args.FirstOrDefault () ?? "1920x1080").Split ('x');
		Screen.width = int.Parse (size[0]);
		Screen.height = int.Parse (size[1]);
		// Reset so that a relaunch in the same process runs again after a back.
		Application.quit = false;
		Engine.scenes["Title"] = TitleScene;
		Engine.scenes["Main"] = MainScene;
		Engine.Load ("Title");
	}

	public static string Command (string line) {
		var word = line.Trim ().Split (' ');
		switch (word[0]) {
		// The frame between press and release runs physics and Update while the press holds.
		case "tap":
			Tap ("OnMouseDown");
			Engine.Frame ();
			Tap ("OnMouseUp");
			break;
		case "back":
			Input.down.Add (KeyCode.Escape);
			Engine.Frame ();
			Input.down.Clear ();
			break;
		case "pause":
			Engine.scene.ToList ().ForEach (o => o.SendMessage ("OnApplicationPause", true));
			break;
		// One frame is 1/60 s, so 'wait 60' is one second; a missing or bad number gives the help
		// text.
		case "wait" when word.Length > 1 && int.TryParse (word[1], out var frames):
			for (; frames > 0; frames--) Engine.Frame ();
			break;
		default:
			return "commands: tap, back, pause, wait N (frames of 1/60 s)";
		}
		return Status ();
	}

	// A tap lands on every object with a collider.
	static void Tap (string message) {
		// There is no position test: every object with a collider gets the message.
		Engine.scene.Where (o => o.GetComponent<Collider2D> () != null).ToList ().ForEach (o => o.SendMessage (message));
	}

	public static string Status () {
		var line = $"{Engine.sceneName} t={Time.time:0.00}s bird=({bird.transform.position.x:0.00}, {bird.transform.position.y:0.00})";
		var player = bird.GetComponent<Player> ();
		// Only Main's bird has a Player, so Title reports leave out Bird, control, score and size.
		if (player != null)
			line += $" Bird={bird.GetComponent<Animator> ().GetInteger ("Bird")} control={player.control} score={score.text} size={score.fontSize}";
		line += $" best={PlayerPrefs.GetInt ("BestScore")} worms={Engine.scene.Count (o => o.tag == "worms")}"
			+ $" tiles={Engine.scene.Count (o => o.name == "background")} sounds={string.Join (",", AudioSource.played)}";
		AudioSource.played.Clear ();
		return line;
	}

	static GameObject Place (string name, float x, float y, string tag = "Untagged") {
		var o = new GameObject (name) { tag = tag };
		o.transform.position = new Vector3 (x, y, 0);
		return o;
	}

	static void TitleScene () {
		bird = Place ("bird", -6, 0);
		var first = bird.AddComponent<FirstAnimation> ();
		Place ("figure", -3, 0).AddComponent<SecondAnimation> ().player = first;
		var tap = Place ("tap", 0, 0);
		tap.AddComponent<TouchControll> ();
		tap.AddComponent<Collider2D> ().size = new Vector2 (18, 10);
	}

	static void MainScene () {
		bird = Place ("bird", 0, 0, "Player");
		var player = bird.AddComponent<Player> ();
		bird.AddComponent<Animator> ();
		// Step divides force by mass, so bird and zone, both at 1.9, gain equal velocity from
		// equal forces.
		bird.AddComponent<Rigidbody2D> ().mass = 1.9f;
		bird.AddComponent<AudioSource> ().clip = "catch";
		bird.AddComponent<Collider2D> ();

		// Its right edge is at the bird's middle; it is as tall as the sky, so no missed worm gets past.
		var zone = Place ("deadzone", -0.5f, 0, "deadzone");
		var deadzone = zone.AddComponent<DeadZone> ();
		deadzone.player = player;
		zone.AddComponent<Rigidbody2D> ().mass = 1.9f;
		// The 1x20 box at x -0.5 spans x -1 to 0 and y -10 to 10, past the edges at y ±5.
		zone.AddComponent<Collider2D> ().size = new Vector2 (1, 20);

		var tap = Place ("tap", 0, 0);
		var controll = tap.AddComponent<Controll> ();
		controll.player = player;
		controll.deadzone = deadzone;
		tap.AddComponent<AudioSource> ().clip = "wing";
		tap.AddComponent<Collider2D> ().size = new Vector2 (18, 10);

		var camera = Place ("camera", 0, 0);
		camera.AddComponent<CamScreen> ().player = player;
		camera.AddComponent<AudioSource> ().clip = "crash";

		var text = Place ("score", 0, 0);
		score = text.AddComponent<GUIText> ();
		var num = text.AddComponent<Num> ();
		num.plays = player;
		num.text = score;
		text.AddComponent<GuiScore> ();

		Place ("backdrop", 0, 0).AddComponent<AspectRatio> ();
		var start = Place ("bgstart", 0, 0).AddComponent<BGstart> ();
		var limit = Place ("bglimit", 5, 0).AddComponent<BGlimit> ();
		start.player = player;
		start.limit = limit;
		limit.start = start;

		// Made outside the scene, it gets no Start, Update or trigger checks; only copies made
		// from it with Instantiate join the scene.
		var prefab = new GameObject ("worm", false) { tag = "worms" };
		prefab.AddComponent<Collider2D> ();
		var worm = Place ("worm", 2.25f, 0, "worms");
		var worms = worm.AddComponent<Worms> ();
		worms.player = player;
		worms.gameObject = prefab;
		worm.AddComponent<Collider2D> ();

		// Having no Rigidbody2D, each edge is tested only against bodies such as the bird; at
		// 100000 wide it stays level with the bird for 50000 units either side of x 0.
		Place ("upLimit", 0, 5, "upLimit").AddComponent<Collider2D> ().size = new Vector2 (100000, 1);
		Place ("downLimit", 0, -5, "downLimit").AddComponent<Collider2D> ().size = new Vector2 (100000, 1);
	}
}
