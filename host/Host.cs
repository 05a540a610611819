// The engine's part: builds each scene's objects as the editor's scenes hold them, runs frames of
// 0.02 s and turns typed lines into taps, keys and contacts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;

public class Host {
	/// <summary>
	/// Maps each method name typed after "tap" to a delegate bound to its script, plus an optional
	/// cover object; Run refuses the tap while the cover is active. Load clears it, so only the
	/// current scene's buttons answer.
	/// </summary>
	readonly Dictionary<string, (Action press, GameObject cover)> buttons = new Dictionary<string, (Action, GameObject)> ();
	/// <summary>
	/// Scripts whose Start has run; StartNew fills it and Send only reaches scripts in it, so each
	/// script gets Start once and before any FixedUpdate or Update.
	/// </summary>
	readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
	readonly AudioClip click = new AudioClip { name = "click" };

	/// <summary>A fresh install: empty PlayerPrefs, nothing held, at Menu.</summary>
	public Host () {
		PlayerPrefs.DeleteAll ();
		CF2Input.Reset ();
		reklam.reklamac = false;
		Time.time = 0;
		// Menu is index 0, LevelSelect 1, then "1" to "24" at 2 to 25, so Application.loadedLevel
		// reads 2 while level "1" is loaded.
		Application.scenesInBuild = new[] { "Menu", "LevelSelect" }.Concat (Enumerable.Range (1, 24).Select (n => n.ToString ())).ToArray ();
		Load ("Menu");
	}

	public void Run (string line) {
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// The last word is parsed with the invariant culture, so "0.5" reads the same on any
		// machine; only "wait" and "touch" need it.
		bool timed = float.TryParse (word.LastOrDefault (), NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds);
		switch (word.FirstOrDefault ()) {
		case "tap" when word.Length == 2:
			if (!buttons.TryGetValue (word [1], out var button))
				Console.WriteLine ("no button " + word [1] + " here");
			else if (button.cover != null && button.cover.activeSelf)
				Console.WriteLine (button.cover.name + " lies over " + word [1]);
			else
				Frame (input: button.press);
			break;
		// Enum.TryParse also accepts numeric strings such as "2", and the ToString comparison
		// turns those away. No frame runs here, so the key's down or up edge is seen by the next
		// frame.
		case "hold" or "let" when word.Length == 2 && Enum.TryParse (word [1], out KeyCode key) && key.ToString () == word [1]:
			CF2Input.Press (key, word [0] == "hold");
			break;
		case "wait" when word.Length == 2 && timed:
			// For example, "wait 0.5" runs 25 frames.
			for (int i = 0; i < Frames (seconds); i++)
				Frame ();
			break;
		case "touch" when word.Length == 3 && timed:
			Touch (word [1], seconds);
			break;
		case "look" when word.Length == 1:
			Look ();
			break;
		default:
			Console.WriteLine ("unknown line: " + line);
			break;
		}
	}

	/// <summary>Builds a scene's objects and starts their scripts, as the scene stands when it first shows.</summary>
	public void Load (string scene) {
		// Objects, queued Invokes, started scripts and buttons of the previous scene are all
		// dropped, so nothing from it can run after the switch.
		GameObject.scene.Clear ();
		MonoBehaviour.invokes.Clear ();
		started.Clear ();
		buttons.Clear ();
		Application.loadedLevelName = scene;
		if (scene == "Menu") {
			menukontrol menu = Script<menukontrol> ("menukontrol");
			menu.gameObject.AddComponent<AudioSource> ();
			menu.button = click;
			menu.enerjiyukle = Make ("enerjiyukle", active: false);
			menu.kazanmagorunum = Make ("kazanmagorunum");
			Buttons (menu, "start", "moregame", "facebook", "kazanmakapatbuton");
		} else if (scene == "LevelSelect") {
			levekontrol select = Script<levekontrol> ("levekontrol");
			select.gameObject.AddComponent<AudioSource> ();
			select.button = click;
			select.loading = Make ("loading");
			for (int n = 1; n <= 24; n++) {
				// Level 1 has no cover; levels 2 to 24 each get an active cover named k2 to k24.
				GameObject cover = n > 1 ? Make ("k" + n) : null;
				// The null-conditional call skips any cover that levekontrol has no field for;
				// that cover still blocks its tap.
				typeof (levekontrol).GetField ("k" + n)?.SetValue (select, cover);
				Buttons (select, cover, "level" + n);
			}
		} else {
			Level ();
		}
		if (scene != "LevelSelect") {
			GameObject ads = Make ("ads");
			ads.AddComponent<reklam> ().AI = ads.AddComponent<AdmobVNTIS_Interstitial> ();
		}
		// Runs Start on every new script at once, so a look or tap before any wait already sees
		// the scene's first state.
		StartNew ();
	}

	void Level () {
		// Tagged Player because Touch finds the craft through FindWithTag.
		gemikontrol craft = Script<gemikontrol> ("craft", "Player");
		craft.gameObject.AddComponent<Rigidbody2D> ();
		craft.zaman = 60;
		craft.speed = 1;
		craft.jetpackAudio = Make ("jetpackAudio").AddComponent<AudioSource> ();
		craft.benzin = Make ("benzin").AddComponent<AudioSource> ();
		craft.levelup = Make ("levelup").AddComponent<AudioSource> ();
		craft.menu = Make ("menu");
		craft.menu.AddComponent<Animator> ();
		craft.controlcanvas = Make ("controlcanvas");
		craft.cam = Make ("cam");
		craft.kirikcam = Make ("kirikcam");
		craft.flame = Make ("flame");
		craft.patlama = Make ("patlama", active: false);
		craft.carpisma = Make ("carpisma", active: false);
		craft.robotolum = Make ("robotolum", active: false);
		craft.benzingostergesi = Make ("benzingostergesi").AddComponent<Slider> ();
		craft.benzingostergesi.maxValue = 100;
		craft.fill = Make ("fill").AddComponent<Image> ();
		craft.zamantext = Make ("zamantext").AddComponent<Text> ();
		craft.paratext = Make ("paratext").AddComponent<Text> ();
		Buttons (craft, "menugonder", "replay");

		levelmanager manager = Script<levelmanager> ("manager", "Manager");
		craft.manager = manager.gameObject;
		manager.player = craft.gameObject;
		manager.kactanetext = Make ("kactanetext").AddComponent<Text> ();
		// Each robot's robot field points at its own object, and robots and parking spots start
		// inactive.
		manager.Robotlar = new[] { "robot1", "robot2" }.Select (name => {
			robotcontrol robot = Script<robotcontrol> (name, active: false);
			return robot.robot = robot.gameObject;
		}).ToArray ();
		manager.Parkyerleri = new[] { Make ("park1", "Hedef", false), Make ("park2", "Hedef", false) };
		foreach (string tag in new[] { "BenzinAl", "Dusman", "Asit", "Varil", "Robot" })
			Make (tag, tag);
		Script<rotation> ("rotation");
		Script<rotationters> ("rotationters");
	}

	GameObject Make (string name, string tag = "Untagged", bool active = true) {
		GameObject made = new GameObject (name) { tag = tag };
		made.SetActive (active);
		return made;
	}

	T Script<T> (string name, string tag = "Untagged", bool active = true) where T : MonoBehaviour, new () => Make (name, tag, active).AddComponent<T> ();

	void Buttons (MonoBehaviour script, GameObject cover, params string[] methods) {
		foreach (string method in methods)
			buttons [method] = ((Action) Delegate.CreateDelegate (typeof (Action), script, method), cover);
	}

	void Buttons (MonoBehaviour script, params string[] methods) => Buttons (script, null, methods);

	/// <summary>
	/// Rounding absorbs float error, for example 0.1 / 0.02 gives 5 frames even where the quotient
	/// lands just under 5.
	/// </summary>
	static int Frames (float seconds) => (int) Math.Round (seconds / Time.deltaTime);

	/// <summary>Start for scripts that are newly active, FixedUpdate, contacts, Update (taps come
	/// after it), due Invokes, then a pending scene load.</summary>
	void Frame (Action contacts = null, Action input = null) {
		// The clock moves first, so an Invoke that falls due at the new time runs in this frame.
		Time.time += Time.deltaTime;
		// Starts scripts that were activated or created during the previous frame before they get
		// FixedUpdate.
		StartNew ();
		Send ("FixedUpdate");
		contacts?.Invoke ();
		Send ("Update");
		input?.Invoke ();
		MonoBehaviour.RunDueInvokes ();
		// The edges are cleared only after FixedUpdate and Update have both read them, so a press
		// is seen for exactly one frame.
		CF2Input.EndFrame ();
		// A load asked for anywhere in the frame waits until the frame is done and then replaces
		// the whole scene.
		if (Application.levelToLoad is string next) {
			Application.levelToLoad = null;
			Load (next);
		}
	}

	void StartNew () {
		// Scripts is queried again after each Start, because a Start can activate or create
		// objects whose scripts must start too; the loop ends once every live, enabled script has
		// started.
		while (Scripts ().FirstOrDefault (s => !started.Contains (s)) is MonoBehaviour fresh) {
			started.Add (fresh);
			fresh.Call ("Start");
		}
	}

	/// <summary>
	/// ToArray takes a snapshot, so scripts may create or destroy objects while the results are
	/// walked.
	/// </summary>
	IEnumerable<MonoBehaviour> Scripts () => GameObject.scene.ToArray ().SelectMany (o => o.GetComponents<MonoBehaviour> ()).Where (s => s.gameObject.live && s.enabled);

	void Send (string message) {
		foreach (MonoBehaviour script in Scripts ().Where (started.Contains).ToArray ())
			if (script.gameObject.live)
				script.Call (message);
	}

	/// <summary>The craft hits the object at its current velocity, rests on it and leaves.</summary>
	void Touch (string name, float seconds) {
		GameObject craft = GameObject.FindWithTag ("Player");
		GameObject target = GameObject.scene.FirstOrDefault (o => o.live && o.name == name);
		if (craft == null || target == null) {
			Console.WriteLine ("no " + (craft == null ? "craft" : name) + " here");
			return;
		}
		string message = "OnCollisionEnter2D";
		// Stops early once the target is destroyed or deactivated, for example a robot that has
		// been taken.
		for (int i = 0; i < Frames (seconds) && target.live; i++)
			Frame (contacts: () => {
				Collide (craft, target, message);
				craft.GetComponent<Rigidbody2D> ().velocity = new Vector2 ();
				message = "OnCollisionStay2D";
			});
		// Sent even when the target is gone; Collide then skips the target's scripts because the
		// object is no longer live.
		Collide (craft, target, "OnCollisionExit2D");
	}

	static void Collide (GameObject craft, GameObject other, string message) {
		// Each side gets the message, with the other side as the collision's gameObject.
		foreach (var (self, with) in new[] { (craft, other), (other, craft) })
			foreach (MonoBehaviour script in self.GetComponents<MonoBehaviour> ())
				if (self.live && script.enabled)
					script.Call (message, new Collision2D (with));
	}

	/// <summary>One line for each active object: its name and what it shows.</summary>
	void Look () {
		foreach (GameObject o in GameObject.scene.Where (o => o.activeSelf)) {
			List<string> shows = new List<string> { o.name };
			foreach (Component part in o.GetComponents<Component> ())
				switch (part) {
				case Text text: shows.Add (text.text); break;
				case Slider gauge: shows.Add (gauge.value.ToString ("0.#")); break;
				case Image image: shows.Add (image.color.ToString ()); break;
				case Animator animator: shows.AddRange (animator.bools.Where (b => b.Value).Select (b => b.Key)); break;
				// Only an enabled source adds "audio on", so a bare "jetpackAudio" line means its
				// source is disabled.
				case AudioSource audio when audio.enabled: shows.Add ("audio on"); break;
				}
			if (o.transform.eulerAngles.z != 0)
				shows.Add ("turned " + o.transform.eulerAngles.z.ToString ("0.#"));
			if (o.transform.localScale.x == 0)
				shows.Add ("scale 0");
			Console.WriteLine (string.Join (" ", shows));
		}
	}
}
