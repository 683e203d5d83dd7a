// Plays Unity's part: the level list, each level's objects, the frames, and typed commands as swipes, triggers and button presses.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs the game scripts without Unity: reads one command per line from standard input and prints
/// one line of game state for each.
/// </summary>
public static class Play {

	static void Main(string[] args){
		// Two arguments give the screen width and height; otherwise it uses 480 by 800, the size
		// Build tells the Scaler the layout was made for.
		Console.WriteLine(args.Length == 2 ? Start(int.Parse(args[0]), int.Parse(args[1])) : Start(480, 800));
		string line;
		// Stops at the end of input, or once the game has called Application.Quit.
		while(!Application.quit && (line = Console.ReadLine()) != null)
			Console.WriteLine(Run(line));
	}

	public static string Start(int width, int height){
		Screen.width = width;
		Screen.height = height;
		Application.levels = new[] { "Menu", "Clouds", "Rockets" };
		Application.build = Build;
		Application.LoadLevel(0);
		// The empty command sends no message, so this only runs the frame that builds Menu and
		// returns its state.
		return Run("");
	}

	public static string Run(string command){
		var word = command.Split(' ');
		var cols = All<Collider2D>();
		switch(word[0]){
			case "wait":
				// With the fixed 1/32 s step, "wait 1" runs 32 frames here, plus the one frame
				// every command gets below.
				for(float t = float.Parse(word[1]); t > 0; t -= Time.deltaTime)
					Application.Frame();
				break;
			case "left":
			case "right":
				// The word is parsed into Left or Right without regard to case and sent as OnSwipe
				// to every Controll object.
				Send<Controll>("OnSwipe", new SwipeGesture { Direction = Enum.Parse<FingerGestures.SwipeDirection>(word[0], true) });
				break;
			case "coin":
				// A new object tagged coin stands in for a collected coin, and its collider is
				// what the Coins scripts receive.
				Send<Coins>("OnTriggerEnter2D", new GameObject("coin") { tag = "coin" }.AddComponent<Collider2D>());
				break;
			case "crash":
				// Passes the first collider in the scene, or null when there is none.
				Send<GameOver>("OnTriggerEnter2D", cols.FirstOrDefault());
				break;
			case "bottom":
				// Every collider in the scene is reported to ResetObstacles as having reached the
				// bottom.
				cols.ForEach(c => Send<ResetObstacles>("OnTriggerEnter2D", c));
				break;
			default:
				// Any other word is taken as a method name for the menu and Controll objects, and
				// objects without that method ignore it.
				Send<MenuManager>(word[0], null);
				Send<Controll>(word[0], null);
				break;
		}
		// This extra frame lets the command's effects, and any level load it asked for, take place
		// before the state is read.
		Application.Frame();
		// The line holds the level, the bird's x, the active labels, each obstacle's position and
		// fall speed, the saved total points and the ad flags.
		var s = Application.loadedLevelName;
		foreach(var c in All<Controll>())
			if(c.theBird) s += " bird " + c.theBird.localPosition.x;
		foreach(var l in All<UILabel>())
			if(l.gameObject.activeInHierarchy) s += " " + l.name + " " + l.text;
		foreach(var o in All<Obstacle>())
			s += $" {o.name} {o.transform.localPosition.x},{o.transform.localPosition.y} v {o.rigidbody2D.velocity.y}";
		return $"{s} TotalPoints {PlayerPrefs.GetInt("TotalPoints")} banner {AdMobAndroid.bannerId != null} interstitial {AdMobAndroid.interstitialShown}";
	}

	static List<T> All<T>() => GameObject.scene.SelectMany(g => g.parts.OfType<T>()).ToList();

	static void Send<T>(string method, object value) where T : Component {
		foreach(var t in All<T>())
			t.gameObject.SendMessage(method, value);
	}

	static T Add<T>(string name, Transform parent = null) where T : Component, new(){
		var g = new GameObject(name);
		g.transform.parent = parent;
		return g.AddComponent<T>();
	}

	static Obstacle AddObstacle(string name, float y){
		var o = Add<Obstacle>(name);
		o.gameObject.AddComponent<Rigidbody2D>();
		o.transform.localPosition = new Vector3(0f, y, 1f);
		Add<Collider2D>("collider", o.transform);
		return o;
	}

	static GameObject Panel(string name, out UILabel points, out UILabel total){
		var g = new GameObject(name);
		// Panels start hidden, so their labels stay out of the state line until the panel is
		// shown.
		g.SetActive(false);
		points = Add<UILabel>(name + ".points", g.transform);
		total = Add<UILabel>(name + ".total", g.transform);
		return g;
	}

	static void Build(string level){
		if(level == "Menu"){
			Add<MenuManager>("menu");
			return;
		}
		var c = Add<Controll>("controll");
		c.gameObject.AddComponent<AudioSource>();
		c.interpolation = 10f;
		c.theBird = Add<SpriteRenderer>("bird").transform;
		c.theBird.localPosition = GameTools.toRight[1];
		c.obstacle = AddObstacle("obstacle", 0f).gameObject;
		// The template obstacle and its collider leave the scene list, so they get no frames and
		// are not printed, while Controll still holds them.
		GameObject.scene.RemoveAll(g => g == c.obstacle || g.transform.parent == c.obstacle.transform);
		var coins = Add<Coins>("coins", c.theBird);
		coins.coinsLabel = Add<UILabel>("coins");
		coins.winUI = Panel("win", out coins.points, out coins.totalPoints);
		coins.mainWinUI = Panel("mainWin", out coins.mainPointLabel, out coins.mainTotalPointsLabel);
		// Only Rockets uses the main win panel.
		coins.main = level == "Rockets";
		var over = Add<GameOver>("gameOver", c.theBird);
		over.gameObject.AddComponent<AudioSource>();
		over.gameOverUI = Panel("gameOver", out over.points, out over.totalPoints);
		(over.explosion = new GameObject("explosion")).SetActive(false);
		Add<ResetObstacles>("bottom");
		var scaler = Add<Scaler>("background");
		scaler.edithorWidth = 480f;
		scaler.edithorHeight = 800f;
		if(level == "Clouds"){
			var a = AddObstacle("flappy1", 1.5f);
			var b = AddObstacle("flappy2", 3f);
			a.flappy = b.flappy = true;
			a.relative = b.transform;
			b.relative = a.transform;
			a.resetValue = b.resetValue = 1.5f;
		}
	}
}
