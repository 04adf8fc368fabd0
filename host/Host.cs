// Plays Unity's part for the scripts, which Unity cannot here: builds the three scenes in code the
// way their Unity scenes hold them, runs the frames through the engine stand-in in stubs/, and
// takes the player's input as typed commands.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host {
	/// <summary>
	/// Reads commands until input ends or Command returns false, which it does for the quit command
	/// or after a frame in which Application.Quit ran; the prefs are written only after that, so a
	/// killed process keeps none of this session's changes.
	/// </summary>
	public static void Main() {
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && Command(line)) {
		}
		// Unity saves the prefs when the player quits.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Starts the game afresh at the main menu and runs its first frame.
	/// </summary>
	public static void Start() {
		// The array order is the build order: mainMenu is index 0, levelMenu 1 and GamePlay 2,
		// which Application.LoadLevel(int) and Application.loadedLevel go by.
		Engine.scenes = new (string, Action)[] { ("mainMenu", MainMenu), ("levelMenu", LevelMenu), ("GamePlay", GamePlay) };
		// These statics outlive a scene, so a second Start, as the tests make, must reset them or
		// a paused or quit game would carry over.
		Engine.quit = false;
		Time.timeScale = 1;
		Engine.Load(0);
		// Frame returns true only when it finished a scene load, so the loop goes on until a frame
		// loads nothing, giving each newly loaded scene its first frame.
		while (Engine.Frame()) {
		}
	}

	/// <summary>
	/// Runs one typed command, then a frame, and the first frame of a scene that loads in it.
	/// Returns false once the game has ended.
	/// </summary>
	public static bool Command(string line) {
		// The limit of 2 keeps the rest of the line, spaces and all, as one name: "hit Finish
		// Line" names "Finish Line". An empty line leaves words[0] as "" and falls to the
		// unknown-command message.
		var words = line.Trim().Split(' ', 2);
		var name = words.Length > 1 ? words[1] : "";
		int frames = 1;
		switch (words[0]) {
		case "quit":
			return false;
		case "click":
			Click(name);
			break;
		case "tap":
			var xy = name.Split(' ');
			if (xy.Length != 2 || !int.TryParse(xy[0], out var x) || !int.TryParse(xy[1], out var y)) {
				// Say returns true, so a bad command keeps the loop going and runs no frame.
				return Say("usage: tap X Y");
			}
			// Frame clears tap at its end, so only the GUI.Button calls of the frame that follows
			// see it.
			Engine.tap = new Vector3(x, y, 0);
			break;
		case "hit":
			Hit(name);
			break;
		case "frames":
			if (!int.TryParse(name, out frames)) {
				return Say("usage: frames N");
			}
			// The extra one is the frame every command runs: "frames 0" runs one frame and "frames
			// 6" runs seven.
			frames++;
			break;
		case "show":
			Show();
			break;
		default:
			return Say("unknown command " + words[0] + ": click NAME, tap X Y, hit NAME, frames N, show, quit");
		}
		// A scene load inside a frame does not use up a count, because the inner loop also runs
		// the new scene's first frame.
		for (; frames > 0; frames--) {
			while (Engine.Frame()) {
			}
		}
		return !Engine.quit;
	}

	static bool Say(string text) {
		Console.WriteLine(text);
		return true;
	}

	static void Click(string name) {
		// Names can repeat, such as restart and mainmenu on several GamePlay popups, so the first
		// enabled button with all its parents active wins; only when none qualifies does the
		// message tell a missing name from a hidden or disabled one.
		var buttons = Engine.objects.Where(o => o.name == name).Select(o => o.GetComponent<Button>()).Where(b => b != null).ToList();
		var button = buttons.FirstOrDefault(b => b.enabled && b.gameObject.activeInHierarchy);
		if (button != null) {
			button.onClick();
		} else {
			Say(buttons.Count == 0 ? "no button named " + name : name + " is hidden or disabled");
		}
	}

	static void Hit(string name) {
		// GameController.instance is static and can still point at a controller from an earlier
		// scene, so the car must also be in the running scene.
		var car = GameController.instance?.playerObj;
		if (car == null || !Engine.objects.Contains(car)) {
			Say("no player car in this scene");
			return;
		}
		// Built with inScene false, the hit object joins no scene and gets no messages; it carries
		// only the typed name.
		var collision = new Collision { gameObject = new GameObject(name, false) };
		// Every component of the car gets the message; Send skips those without an
		// OnCollisionEnter method, and the copied list keeps the loop safe if a handler adds
		// components.
		foreach (var component in car.components.ToList()) {
			Engine.Send(component, "OnCollisionEnter", collision);
		}
	}

	static void Show() {
		Say("scene " + Engine.scenes[Engine.loaded].name);
		foreach (var root in Engine.objects.Where(o => o.transform.parent == null)) {
			Show(root, "  ");
		}
		Say("timeScale " + Time.timeScale);
		Say("PlayerPrefs " + string.Join(" ", PlayerPrefs.values.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value)));
	}

	static void Show(GameObject o, string indent) {
		// Returning here hides the whole subtree, since the children are printed only from their
		// parent's call.
		if (!o.activeSelf) {
			return;
		}
		var line = indent + o.name;
		if (!o.transform.localPosition.Equals(Vector3.zero)) {
			line += " at " + o.transform.localPosition;
		}
		if (!o.transform.eulerAngles.Equals(Vector3.zero)) {
			line += " turned " + o.transform.eulerAngles;
		}
		line += o.GetComponent<Text>() is Text text ? " \"" + text.text + "\"" : "";
		line += o.GetComponent<Button>() is Button button && !button.enabled ? " (disabled)" : "";
		line += o.GetComponent<Light>() is Light light ? " range " + light.range : "";
		Say(line);
		// Children come out in the order the objects were created, found by scanning every object
		// for this parent.
		foreach (var child in Engine.objects.Where(c => c.transform.parent == o.transform)) {
			Show(child, indent + "  ");
		}
	}

	static void MainMenu() {
		var gui = Fill(new GameObject("GUIManager").AddComponent<GUIManager>());
		gui.carMeshObjs = Enumerable.Range(1, 5).Select(i => Under(gui.carShowCase, new GameObject("Car" + i))).ToArray();
		foreach (var car in gui.carMeshObjs) {
			car.AddComponent<RotateCars>();
		}
		Under(gui.MainScreen, gui.CoinsText).AddComponent<Text>();
		Under(gui.MainScreen, gui.levelText).AddComponent<Text>();
		// Buttons names each new button after its handler's method, which is the name "click" must
		// be given.
		Buttons(gui.MainScreen, gui.showStoreScreen, gui.showOptionScreen, gui.Rateus, gui.showVideoAd, gui.selectlevel, gui.mainMenu, gui.restart, gui.Resume, gui.quit);
		foreach (var carLock in new[] { gui.Lock2, gui.Lock3, gui.Lock4, gui.Lock5 }) {
			Under(gui.StoreScreen, carLock);
		}
		Bind(gui.StoreScreen, gui.next, gui.showNextcar);
		Bind(gui.StoreScreen, gui.previous, gui.showPreviouscar);
		Bind(gui.StoreScreen, gui.PlayButton, gui.StartGame).AddComponent<Image>();
		Buttons(gui.StoreScreen, gui.unlockCar, gui.GoBackStore);
		Bind(gui.OptionScreen, gui.music_On, gui.musicOn);
		Bind(gui.OptionScreen, gui.music_Off, gui.musicOff).SetActive(false);
		Bind(gui.OptionScreen, gui.soundOn, gui.sound_On);
		Bind(gui.OptionScreen, gui.soundOff, gui.sound_Off).SetActive(false);
		Buttons(gui.OptionScreen, gui.GoBackOption, gui.showMainScreen);
		// Buttons returns the popup, so one call fills it and hides it.
		Buttons(gui.ConfirmationPopUP, gui.OnYes, gui.OnNo).SetActive(false);
		Buttons(gui.NotEnoughCoinsPopUP, gui.popUpBack).SetActive(false);
	}

	static void LevelMenu() {
		var menu = new GameObject("LevelSelect");
		menu.AddComponent<AudioSource>();
		var levels = Fill(menu.AddComponent<LevelSelect>());
		new GameObject("Scroller").AddComponent<ScrollerMovement>();
		// With a null parent the Level1 button is a root object; levels 2 to 10 use the Button
		// fields that Fill already made.
		Buttons(null, levels.Level1);
		for (int i = 2; i <= 10; i++) {
			// The field names "level" + i + "object" and "kilit" + i and the method "Level" + i
			// are looked up by text, so renaming any of them makes building this scene throw.
			var button = (Button)typeof(LevelSelect).GetField("level" + i + "object").GetValue(levels);
			button.onClick = (Action)Delegate.CreateDelegate(typeof(Action), levels, "Level" + i);
			Under(button.gameObject, (GameObject)typeof(LevelSelect).GetField("kilit" + i).GetValue(levels));
		}
	}

	static void GamePlay() {
		var ui = Fill(new GameObject("InGameUiManager").AddComponent<InGameUiManager>());
		ui.Level_txt.AddComponent<Text>();
		Under(ui.FinishedScreenA, ui.CoinsEarned_txt).AddComponent<Text>();
		Under(ui.FinishedScreenB, ui.CoinsEarnedB_txt).AddComponent<Text>();
		Bind(null, ui.Restart, ui.restart);
		Buttons(ui.pausePop_up1, ui.Resume, ui.mainmenu, ui.Quit);
		Buttons(ui.FinishedScreenA, ui.next, ui.restart, ui.mainmenu);
		Buttons(ui.FinishedScreenB, ui.next, ui.restart, ui.mainmenu);
		Buttons(ui.LevelunlockPopUp, ui.BuyforCoins, ui.ok);
		Buttons(ui.messagePopup, ui.ok);
		var game = new GameObject("GameController").AddComponent<GameController>();
		// The car prefabs are not in the scene; scripts added to them reach each clone, since
		// Instantiate makes a new component of each type and copies its public fields.
		game.playerCars = Prefabs("PlayerCar", 5);
		foreach (var car in game.playerCars) {
			car.AddComponent<finishScript>();
			car.AddComponent<gameOver>();
		}
		game.levelTrack = Prefabs("Track", 10);
		game.levelTerrain = Prefabs("Terrain", 10);
		game.GameOverPopUp = Buttons(new GameObject("GameOverPopUp"), ui.restart, ui.mainmenu, ui.UnityAds);
		game.GameOverPopUp.SetActive(false);
		var music = new GameObject("restart").AddComponent<AudioSource>();
		var pause = music.gameObject.AddComponent<restart>();
		pause.pausePop_up = ui.pausePop_up1;
		// Fill runs after pausePop_up is set, and it leaves non-null fields alone, so that
		// assignment survives; arkases gets a placeholder clip of that name.
		music.clip = Fill(pause).arkases;
		Fill(new GameObject("LightsControl").AddComponent<LightsControl>());
		// The "light" tag lets FindGameObjectWithTag find this object; 15 is the range the lights
		// test expects first.
		new GameObject("Light") { tag = "light" }.AddComponent<Light>().range = 15;
	}

	/// <summary>
	/// Fills a script's unset fields with placeholders named after the fields.
	/// </summary>
	static T Fill<T>(T script) where T : MonoBehaviour {
		// Only null public instance fields are filled; value-type fields are never null, and types
		// missing from the list below are set to null again.
		foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null)) {
			var type = field.FieldType;
			field.SetValue(script, type == typeof(GameObject) ? new GameObject(field.Name)
				: type == typeof(Button) ? new GameObject(field.Name).AddComponent<Button>()
				: type == typeof(GUIStyle) ? new GUIStyle()
				: type == typeof(AudioClip) ? new AudioClip { name = field.Name }
				: typeof(Texture).IsAssignableFrom(type) ? new Texture2D { name = field.Name }
				: null);
		}
		return script;
	}

	static GameObject[] Prefabs(string name, int count) => Enumerable.Range(1, count).Select(i => new GameObject(name + i, false)).ToArray();

	static GameObject Under(GameObject parent, GameObject child) {
		child.transform.parent = parent?.transform;
		return child;
	}

	static GameObject Bind(GameObject parent, GameObject button, Action handler) {
		Under(parent, button).AddComponent<Button>().onClick = handler;
		return button;
	}

	/// <summary>
	/// A button for each handler, named after it, in parent.
	/// </summary>
	static GameObject Buttons(GameObject parent, params Action[] handlers) {
		foreach (var handler in handlers) {
			Bind(parent, new GameObject(handler.Method.Name), handler);
		}
		// Returns parent unchanged, null when no parent was given.
		return parent;
	}
}
