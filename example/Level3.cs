// The host's part, and no more: builds level 3's scene in code with the game's own classes, as
// Unity would load it, and plays it from typed lines (README.md).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds handles to the scene now built. Build makes them all anew, so after a restart the fields
/// must be read again rather than old references kept.
/// </summary>
public class Level3 {
	// The wall templates are assets, not scene objects: they and their speed outlive a reload.
	public GameObject[] walls = new GameObject[3];
	public GameControllerFastest controller;
	public GameObject camera, blue, red, green, blue1, exit;
	public Text[] labels;
	/// <summary>
	/// Build wires labels and shown to the controller by index, so both arrays must keep the order
	/// written there.
	/// </summary>
	public GameObject[] shown;
	/// <summary>
	/// Load sets this when a level other than 3 is asked for. It stops a run part way and ends
	/// Main's loop.
	/// </summary>
	public bool ended;

	public Level3 () {
		for (int i = 0; i < walls.Length; i++) {
			walls[i] = Make("wall" + (i + 1), "Untagged", -5, 150 + 200 * i);
			walls[i].AddComponent<MoveWallsFastest>();
			// Kept out of Scene.Objects so the template's own MoveWallsFastest never gets a frame.
			// Only the copies that Instantiate puts in the scene move.
			Scene.Objects.Remove(walls[i]);
		}
		Build();
	}

	static GameObject Make (string name, string tag = "Untagged", float x = 0, float y = 0) {
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	static GameObject Ball (string name, string tag, float x) {
		// Each ball is a 40 unit box at y 400 with a Rigidbody; the three sit at x 100, 240 and
		// 380.
		var ball = Make(name, tag, x, 400);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Collider>().size = new Vector3(40, 40, 40);
		return ball;
	}

	public void Build () {
		// Drops every object and coroutine of the scene before, spawned walls included. The
		// templates survive only because this class holds them.
		Scene.Clear();
		camera = Make("camera", "MainCamera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<BackgroundRandom>().randomColor = new[] { new Color(1, 1, 1, 1) };
		camera.AddComponent<BackButtonScribt>();
		Make("admob", "Admob").AddComponent<GoogleMobileAdsDemoScript>();
		labels = new[] { "score", "gameOver", "best", "scoreInOver", "new" }.Select(n => Make(n).AddComponent<Text>()).ToArray();
		shown = new[] { "restart", "menu", "mute", "shoot", "destroyBox", "overCanvas", "bronze", "silver", "gold", "score200panel", "stars", "firework" }.Select(n => Make(n)).ToArray();
		var c = controller = Make("controller", "GameController").AddComponent<GameControllerFastest>();
		c.scoreText = labels[0]; c.gameOverText = labels[1]; c.hightScore = labels[2]; c.scoreInover = labels[3]; c.newScore = labels[4];
		c.restartButton = shown[0]; c.menuButton = shown[1]; c.muteButton = shown[2]; c.shootButton = shown[3];
		c.destroyBox = shown[4]; c.overCanvas = shown[5]; c.bronzeMedal = shown[6]; c.silverMedal = shown[7]; c.goldmedal = shown[8];
		c.score200panel = shown[9]; c.scoreParticals = shown[10]; c.firework = shown[11];
		c.wallnN1 = walls[0]; c.wallnN2 = walls[1]; c.wallnN3 = walls[2]; c.walls = walls;
		// At 0.02 s a frame, a start wait of 1 is 50 frames: the tests see no wall after 49 frames
		// and the first two after 60.
		c.startWait = 1;
		c.wallCount = 2;
		// The stored best lives in PlayerPrefs under this key, which Build does not touch, so a
		// restart keeps the best.
		c.memoryName = "BestFastest";
		c.audcliprest = new AudioClip { name = "restart" };
		blue = Ball("blue", "BluePlayer", 100);
		blue.AddComponent<BallsMoved>();
		red = Ball("red", "RedPlayer", 240);
		red.AddComponent<RedBallCont>();
		var move = red.AddComponent<BallMove>();
		move.keyplay = KeyCode.Space;
		move.audioclip = new AudioClip { name = "ball" };
		green = Ball("green", "GreenPlayer", 380);
		green.AddComponent<GreenBallCont>();
		blue1 = Make("blueControl", "Blue1", 100, 700);
		// A 120 by 120 box around (100, 700): a touch at 100 700 falls in it, while one at 10 10
		// meets no collider.
		blue1.AddComponent<Collider>().size = new Vector3(120, 120, 1);
		blue1.AddComponent<BueBallControll>().bluedBall = blue;
		exit = Make("exit", "Untagged", 240, 50);
		// At 480 wide around x 240, the box spans x 0 to 480 and so lies under each of the three
		// balls.
		exit.AddComponent<Collider>().size = new Vector3(480, 20, 40);
		var d = exit.AddComponent<DestroyExit>();
		d.blue = blue;
		d.red = red;
		d.green = green;
	}

	public void Do (string line) {
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var arg = w.Length == 2 ? w[1] : "";
		// Built at each call so the names map to the balls and controller of the scene now
		// running, after any rebuild.
		var balls = new Dictionary<string, GameObject> { { "blue", blue }, { "red", red }, { "green", green } };
		var buttons = new Dictionary<string, Action> { { "restart", controller.RestartButton }, { "menu", controller.MenuButton },
			{ "rate", controller.RatingGame }, { "share", controller.ShareScreenshot }, { "close", controller.CLosePanel } };
		int n;
		float x, y;
		KeyCode key;
		GameObject ball;
		Action click;
		if (w.Length == 0) return;
		// Touches are cleared after each frame, so a touch lasts one frame. Load runs after each
		// frame, so a restart asked in a frame rebuilds before the next. Held keys are cleared
		// only when all N frames are done.
		if (w[0] == "run" && int.TryParse(arg, out n)) {
			for (int i = 0; i < n && !ended; i++) {
				Scene.Frame();
				Input.touches = new Touch[0];
				Load();
			}
			Input.held.Clear();
		} else if (w[0] == "key" && Enum.TryParse(arg, out key)) Input.held.Add(key);
		else if (w[0] == "touch" && w.Length == 3 && float.TryParse(w[1], out x) && float.TryParse(w[2], out y))
			Input.touches = new[] { new Touch { position = new Vector3(x, y, 0), phase = TouchPhase.Began } };
		else if (w[0] == "score" && int.TryParse(arg, out n)) controller.AddScore(n);
		else if (w[0] == "exit" && balls.TryGetValue(arg, out ball)) {
			// A destroyed ball converts to false. SendMessage invokes OnTriggerEnter on each
			// component of the exit that declares it.
			if (ball) exit.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
			else Console.WriteLine("the " + arg + " ball is no longer in the scene");
		} else if (w[0] == "click" && buttons.TryGetValue(arg, out click)) {
			click();
			// A button can ask for a level outside any frame, so the request is handled at once.
			Load();
		} else if (line.Trim() == "show") Show();
		else Console.WriteLine("usage: run N | key NAME | touch X Y | score N | exit blue|red|green | click restart|menu|rate|share|close | show");
	}

	// A level asked for loads after the frame: level 3 is this scene, built again; no other level
	// has a scene in these files.
	void Load () {
		if (Application.levelAsked == 3) Build();
		else if (Application.levelAsked != null) {
			Console.WriteLine("level " + Application.levelAsked + " asked for: it has no scene here, the example ends");
			ended = true;
		}
		// Cleared so that one request loads once.
		Application.levelAsked = null;
	}

	void Show () {
		Console.WriteLine("labels: " + string.Join(" | ", labels.Select(t => t.gameObject.name + " '" + t.text + "'")));
		Console.WriteLine("active: " + string.Join(" ", shown.Where(o => o.activeSelf).Select(o => o.name)));
		Console.WriteLine("wall templates' speed: " + string.Join(" ", walls.Select(o => o.GetComponent<MoveWallsFastest>().wallSpeed)));
		Console.WriteLine("walls: " + string.Join(", ", Scene.Objects.Select(o => o.GetComponent<MoveWallsFastest>()).Where(m => m != null)
			.Select(m => m.gameObject.name + " speed " + m.wallSpeed + " x " + m.transform.position.x.ToString("0.##"))));
		Console.WriteLine("balls: " + string.Join(", ", new[] { blue, red, green }.Where(b => b).Select(b => b.name + " velocity " + b.GetComponent<Rigidbody>().velocity)));
		Console.WriteLine("background " + camera.GetComponent<Camera>().backgroundColor + ", best " + PlayerPrefs.GetInt(controller.memoryName));
	}

	public static void Main () {
		var level = new Level3();
		string line;
		while (!level.ended && (line = Console.ReadLine()) != null) level.Do(line);
	}
}
