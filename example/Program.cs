// The engine's part of the game: it builds the objects each scene holds, runs the frames and turns typed
// lines into touches, buttons, joysticks, keys and waits. All game logic is in src/.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Holds one game at a time in the static manager field, so Start can be called again to reset it;
/// time moves only through Host.Frame, never on its own.
/// </summary>
public static class Program {
	/// <summary>Length of one frame of a wait: 64 frames a second.</summary>
	const float FrameTime = 1 / 64f;
	/// <summary>
	/// The persistent GameManager object: GameManager.Awake marks it to survive scene loads, so
	/// only Start removes it.
	/// </summary>
	static GameObject manager;

	public static void Main() {
		// Progress lives in playerprefs.txt under the user's local application data folder, so it
		// carries over between runs.
		Start(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "playerprefs.txt"));
		// Console.ReadLine gives null at the end of input, which ends the loop.
		for (string line; (line = Console.ReadLine()) != null;) Run(line);
	}

	/// <summary>A fresh game: the persistent GameManager with one car, the scenes, then "Menu".</summary>
	public static void Start(string prefsPath) {
		// Destroy removes the object at once in this engine, so a second Start never leaves two
		// managers; GameManager.me is reassigned by the new Awake.
		if (manager != null) Object.Destroy(manager);
		// Must come before AddComponent<GameManager>, because its Awake reads PlayerPrefs at once
		// and would otherwise see the old file's values.
		PlayerPrefs.path = prefsPath;
		Host.scenes["Menu"] = BuildMenu;
		Host.scenes["Race"] = BuildRace;
		Host.scenes["Flies"] = BuildFlies;
		manager = new GameObject("GameManager");
		// The car prefab sits under an inactive "prefabs" child, so its scripts don't wake here
		// and GameObject.Find can't see it; being a child of the kept manager, it also survives
		// scene loads.
		GameObject car = Obj("kart", Obj("prefabs", manager, null, false));
		car.AddComponent<IRDSCarControllInput>();
		car.AddComponent<IRDSDrivetrain>();
		car.AddComponent<IRDSPlayerControls>();
		car.AddComponent<Rigidbody>();
		Obj("audioSkid", car);
		// Awake runs inside this call, so saved progress is loaded before the fields below are
		// set.
		GameManager game = manager.AddComponent<GameManager>();
		game.AutoPromoMarketUrl = "market://search?q=pub:ExampleStudio";
		game.car = new[] { new Car { speed = 10, def = 4, atk = 2, level = 3, nitro = 1, iam = car } };
		// This only queues the load; the Frame(0) below runs the frame's scripts, then
		// Application.Load, which calls BuildMenu.
		Application.LoadLevel("Menu");
		Host.Frame(0);
	}

	/// <summary>Runs one command line; each input is followed by a frame of no length.</summary>
	public static void Run(string line) {
		// Repeated spaces give no empty words, and a blank line gives null below, so it does
		// nothing.
		string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (a.FirstOrDefault()) {
			case null:
				return;
			case "touch":
				// "touch 120" taps nothing at (120, 0); "touch start" fails the parse, leaves x at
				// 0 and taps the active object named start at (0, 0).
				bool atX = float.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x);
				EasyTouch.Tap(atX ? null : Find(a[1]), new Vector2(x, 0));
				break;
			case "button":
				// Any third word other than "down" releases, e.g. "button nitro up".
				if (a[2] == "down") EasyButton.Press(a[1]); else EasyButton.Release(a[1]);
				break;
			case "joystick":
				// "joystick left 0.5 -1" moves with axis (0.5, -1); "joystick left end" ends the
				// move with a zero axis.
				if (a[2] == "end") EasyJoystick.End(a[1]); else EasyJoystick.Move(a[1], new Vector2(F(a[2]), F(a[3])));
				break;
			case "key":
				// Input.key holds for this one frame and is cleared after it; the return skips the
				// extra frame at the end.
				Host.Frame(0, a[1]);
				return;
			case "wait":
				// "wait 1" runs round(1 × 64) = 64 frames of 1/64 s; "wait 0.005" rounds 0.32 down
				// to 0 frames and does nothing.
				for (int i = (int)Math.Round(F(a[1]) / FrameTime); i > 0; i--) Host.Frame(FrameTime);
				return;
			case "move":
				Find(a[1]).transform.position = new Vector3(F(a[2]), F(a[3]), F(a[4]));
				break;
			case "velocity":
				// An object without a Rigidbody gives null here, and the NullReferenceException is
				// reported by the catch below.
				Find(a[1]).rigidbody.velocity = new Vector3(F(a[2]), F(a[3]), F(a[4]));
				break;
			case "send":
				// With a fourth word, the object of that name is passed as the only argument;
				// without it, the method gets no arguments.
				Send(Find(a[1]), a[2], a.Length > 3 ? Find(a[3]) : null);
				break;
			case "load":
				Application.LoadLevel(a[1]);
				break;
			case "show":
				Show();
				return;
			default:
				// Unknown commands run no frame.
				Console.WriteLine("unknown command: " + a[0]);
				return;
			}
			// Runs Start on scripts that have just appeared, and any queued scene load, without
			// moving time.
			Host.Frame(0);
		} catch (Exception e) {
			// Reflection wraps the script's own exception in TargetInvocationException, so the
			// inner message is the useful one; bad numbers and missing words are reported here
			// too, and no frame is run.
			Console.WriteLine("cannot run \"" + line + "\": " + (e.InnerException ?? e).Message);
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any system locale.
	/// </summary>
	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>
	/// GameObject.Find skips inactive objects, so templates and hidden menus can't be named.
	/// </summary>
	static GameObject Find(string name) => GameObject.Find(name) ?? throw new MissingMemberException("no active object " + name);

	/// <summary>Calls a method of the object's script by name, as a trigger, a message or another script would.</summary>
	static void Send(GameObject target, string method, GameObject other) {
		// Only the first MonoBehaviour on the object is searched, so a method on a second script
		// can't be reached.
		MonoBehaviour script = target.GetComponent<MonoBehaviour>();
		// An overloaded name throws AmbiguousMatchException, which Run reports.
		MethodInfo m = script?.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) ?? throw new MissingMemberException(target.name + " has no method " + method);
		// A wrong number of arguments throws TargetParameterCountException, which Run reports.
		object result = m.Invoke(script, other == null ? null : new object[] { other });
		// A returned IEnumerator runs its first step now and the rest in later frames.
		if (result is IEnumerator routine) script.StartCoroutine(routine);
		else if (result != null) Console.WriteLine(method + ": " + result);
	}

	static void Show() {
		Console.WriteLine("scene " + Application.loadedLevelName);
		// Only active objects appear, so inactive ones such as menu_end are missing.
		Console.WriteLine("objects: " + string.Join(", ", Object.FindObjectsOfType<GameObject>().Select(o => o.name)));
		foreach (EasyFontTextMesh t in Object.FindObjectsOfType<EasyFontTextMesh>()) Console.WriteLine("text " + t.gameObject.name + ": " + t.Text);
		GameManager g = GameManager.me;
		Console.WriteLine($"progress: money {g.money}, score {g.score}, score_level {g.score_level}, now_level {g.now_level}, now_score {g.now_score}, best {string.Join(" ", g.lvl)}");
	}

	/// <summary>
	/// The object is created active and under its parent first, then deactivated if asked;
	/// components that callers add later to an inactive object wait to wake until it becomes
	/// active.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true) {
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		if (tag != null) o.tag = tag;
		o.SetActive(active);
		return o;
	}

	static EasyFontTextMesh Text(string name, GameObject parent) => Obj(name, parent).AddComponent<EasyFontTextMesh>();

	/// <summary>
	/// The same word is both the name and the tag, at height 0: Point("Respawn", 4, 0) stands at
	/// (4, 0, 0).
	/// </summary>
	static void Point(string tag, float x, float z) {
		Obj(tag, null, tag).transform.position = new Vector3(x, 0, z);
	}

	static void Receiver(GameObject script) {
		// Its receivers get each tap as messages named On_TouchStart, On_TouchDown and On_TouchUp;
		// as a root object, it is removed at the next load.
		Obj("EasyTouch").AddComponent<EasyTouch>().receivers = new[] { script };
	}

	static void BuildMenu() {
		GameObject solo = Obj("solo"), multi = Obj("multimenu");
		Obj("start", solo, "Player");
		// Each name becomes an active root object tagged Player, so "touch rate" can pick it.
		foreach (string n in new[] { "Match", "matchfinal", "rank", "facebook", "twiter", "chart", "admob", "more", "promo", "info", "blue", "rate", "heyzap", "1" }) Obj(n, null, "Player");
		Obj("join", multi);
		Obj("create", multi);
		Menu menu = Obj("Menu").AddComponent<Menu>();
		menu.infotext = Text("infotext", null);
		menu.level = "Flies";
		Receiver(menu.gameObject);
	}

	static void BuildRace() {
		// Camera.main looks for this tag; the camera must exist before any IRDSCarControllInput
		// wakes, or that car never joins its opponents list.
		GameObject cam = Obj("Camera", null, "MainCamera");
		cam.AddComponent<Camera>();
		// menu_end starts inactive, so it and its texts stay hidden from Find and Show until
		// activated.
		GameObject hud = Obj("menu_game"), end = Obj("menu_end", null, null, false);
		LevelManager level = Obj("LevelManager").AddComponent<LevelManager>();
		level.campos = cam.AddComponent<IRDSCarCamera>();
		level.ImpactSound = level.gameObject.AddComponent<AudioSource>();
		level.pardolar = level.gameObject.AddComponent<ParticleSystem>();
		level.txt_info = Text("txt_info", hud);
		level.txt_score = Text("txt_score", hud);
		level.txt_speed = Text("txt_speed", hud);
		level.menu_game = hud;
		level.menu_end = end;
		level.txt_fin_score = Text("txt_fin_score", end);
		level.txt_fin_best = Text("txt_fin_best", end);
		level.txt_fin_good_game = Text("txt_fin_good_game", end);
		level.menu_fin = Obj("menu_fin", null, null, false);
		level.levelirds = Obj("LevelLoad").AddComponent<IRDSLevelLoadVariables>();
		Obj("MobileControls");
		// Two Respawn points 4 apart, and Finish points 300 away along z and along x.
		Point("Respawn", 0, 0);
		Point("Respawn", 4, 0);
		Point("Finish", 0, 300);
		Point("Finish", 300, 0);
		Obj("fleche", Obj("arrow")).AddComponent<flechelook>();
		Receiver(level.gameObject);
	}

	static void BuildFlies() {
		// An inactive root for templates: FindGameObjectsWithTag("Boss") skips them, and copies
		// made by Instantiate are active roots that wake at once.
		GameObject prefabs = Obj("prefabs", null, null, false);
		GameObject hud = Obj("menu_game"), end = Obj("menu_end", null, null, false);
		easy level = Obj("easy").AddComponent<easy>();
		level.son = level.gameObject.AddComponent<AudioSource>();
		level.txtinfo = Text("txtinfo", hud);
		level.txtscore = Text("txtscore", hud);
		level.txtlife = Text("txtlife", hud);
		level.menu_game = hud;
		level.menu_end = end;
		level.txt_fin_score = Text("txt_fin_score", end);
		level.txt_fin_best = Text("txt_fin_best", end);
		level.txt_fin_good_game = Text("txt_fin_good_game", end);
		level.prefab = new[] { Obj("enemy", prefabs, "Boss") };
		level.zombie_count = 3;
		level.auto_finish = true;
		level.fly = Obj("FliesSystem").AddComponent<FliesSystem>();
		// FliesSystem puts each copy within radius 5 of (0, 0, 30).
		level.fly.transform.position = new Vector3(0, 0, 30);
		level.fly.fly = Obj("fly", prefabs, "Boss");
		GameObject player = Obj("Player");
		player.AddComponent<Weapon>();
		player.AddComponent<Animator>();
		Obj("fleche");
		Point("StartPos", 10, 0);
		Point("StartPos", 0, 10);
		Obj("pickup");
		// Centred at the origin, its bounds run from (-10, -1, -5) to (10, 1, 5).
		Obj("area").AddComponent<BoxCollider>().size = new Vector3(20, 2, 10);
	}
}
