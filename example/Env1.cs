// Env1 host: stands in for the Unity player loading the Env1 scene. It builds the scene in code, one
// plain object per thing the scripts reach, wires the scripts' public fields as the editor would,
// and passes typed input on as touches, one command a line:
//   put KIND TAG X Z NAME, touch NAME, stick X Y, jump, wait S
// A touch, a stick move and a jump each come in one frame, as the engine passes input on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class Env1
{
	public GamePlay gamePlay;
	public Objectives objectives;
	public Goat goat;
	/// <summary>
	/// How many clips each audio source had played at the last Describe, so that each report lists
	/// only the sounds played since then; a source not yet in the table counts from 0, because
	/// TryGetValue leaves before at 0.
	/// </summary>
	Dictionary<AudioSource, int> heard = new Dictionary<AudioSource, int>();

	static GameObject Thing(string name, GameObject parent = null, bool active = true)
	{
		GameObject thing = new GameObject(name);
		thing.transform.parent = parent == null ? null : parent.transform;
		// Set after the parent so that Wake judges activity through the parent chain; a child made
		// under an inactive dialog gets no Awake until the dialog is activated.
		thing.SetActive(active);
		return thing;
	}

	/// <summary>
	/// A hidden button has both its Renderer and its DialogButton disabled: touch refuses it by the
	/// renderer, and a disabled DialogButton raises no event even when it gets OnMouseDown.
	/// </summary>
	static GameObject Button(string name, GameObject parent = null, bool shown = true)
	{
		GameObject button = Thing(name, parent);
		button.AddComponent<Renderer>().enabled = shown;
		button.AddComponent<DialogButton>().enabled = shown;
		return button;
	}

	static Camera View(string name, bool enabled)
	{
		Camera view = Thing(name).AddComponent<Camera>();
		view.enabled = enabled;
		return view;
	}

	/// <summary>
	/// Invariant culture, so "0.5" reads the same on every locale; a word that is not a number
	/// throws FormatException, which Do turns into a cannot-read reply.
	/// </summary>
	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// The scene as the engine would load it; level and tutorial come from PlayerPrefs.
	public Env1()
	{
		// Put looks up ShipsLayer by name, and NameToLayer gives -1 for a name missing from this
		// table.
		LayerMask.layerNames[8] = "ShipsLayer";
		GameObject main = Thing("GamePlay");
		gamePlay = main.AddComponent<GamePlay>();
		objectives = main.AddComponent<Objectives>();
		// Each AudioClip field of GamePlay gets a clip named after the field, so the sounds in
		// Describe show which field was played.
		foreach (FieldInfo field in typeof(GamePlay).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			field.SetValue(gamePlay, new AudioClip { name = field.Name });

		GameObject joyStick = Thing("JoyStick");
		// Disabled, so GetPosition gives (0, 0) until a script enables the joystick.
		joyStick.AddComponent<JoyStick>().enabled = false;
		objectives.joystick1 = Thing("JoystickBase", joyStick);
		objectives.joystick2 = Thing("JoystickThumb", joyStick);
		objectives.joystick1.AddComponent<Renderer>().enabled = false;
		objectives.joystick2.AddComponent<Renderer>().enabled = false;
		gamePlay.joyStick = objectives.joyStick_obj = joyStick;

		GameObject score = Thing("Score");
		score.AddComponent<TextMesh>();
		GameObject popup = Thing("ScorePopup");
		popup.AddComponent<TextMesh>();
		popup.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);

		GameObject goatObject = Thing("Goat");
		goatObject.tag = "Player";
		goat = goatObject.AddComponent<Goat>();
		goat.GoatObject = goatObject;
		goat.jumpSpeed = 6;
		goat.moveJoystickObject = joyStick;
		goat.cam1 = View("GoatCamera1", false);
		goat.cam2 = View("GoatCamera2", false);
		goatObject.AddComponent<AudioSource>();
		AnimationClip idle = new AnimationClip { name = "idle_01", length = 2 };
		// Advance sends onAnimationCompleteEvent to the goat's scripts when idle's time passes 2,
		// the clip's end, so each loop of idle raises it once.
		idle.AddEvent(new AnimationEvent { time = 2, functionName = "onAnimationCompleteEvent" });
		goatObject.AddComponent<Animation>().AddClip(idle, idle.name);
		// These clips keep the default length of 1 second and carry no events.
		goatObject.AddComponent<GoatAnimationSwitcher>().RandomAnimationNames = new[] { "idle_02", "eat", "look_around" }.Select(n => new AnimationClip { name = n }).ToArray();
		GoatCollisionScript collisionScript = goatObject.AddComponent<GoatCollisionScript>();
		collisionScript.scoreObject = popup;
		foreach (string figure in new[] { "Man1", "Man11", "girl", "girl1", "boy", "boy11" })
		{
			GameObject person = Thing(figure);
			person.AddComponent<Animation>().Play("walk");
			// Each name must match a public field of GoatCollisionScript; GetField gives null for
			// a missing one, and SetValue on it then throws NullReferenceException.
			typeof(GoatCollisionScript).GetField(figure).SetValue(collisionScript, person);
		}
		score.AddComponent<ScoreScript>().goatCollisionScript = collisionScript;

		gamePlay.goat = goatObject;
		gamePlay.scoreObject = score;
		gamePlay.timeObject = objectives.gameTimer = Thing("Timer", null, false);
		objectives.gameTimer.AddComponent<GameTimer>();
		gamePlay.pauseButton = Button("PauseButton");
		gamePlay.pauseDialouge = objectives.pause_Dialog = Thing("PauseDialog", null, false);
		gamePlay.resumeButton = Button("ResumeButton", gamePlay.pauseDialouge);
		gamePlay.restartButton = Button("RestartButton", gamePlay.pauseDialouge);
		gamePlay.mainMenuButton = Button("MainMenuButton", gamePlay.pauseDialouge);
		gamePlay.tutorialDialouge = Thing("TutorialDialog", null, false);
		gamePlay.camera = Thing("GamePlayCamera");
		gamePlay.camera.AddComponent<AudioSource>();
		objectives.GamePlay_Cam = gamePlay.camera.AddComponent<Camera>();
		objectives.GamePlay_Cam.enabled = false;

		objectives.outerCam = View("IntroCamera", true);
		objectives.outerCam.gameObject.AddComponent<Animation>().clip = new AnimationClip { name = "intro", length = 12 };
		objectives.out_snake = Thing("Snake");
		objectives.out_snake.AddComponent<Animation>();
		objectives.snake1 = Thing("Snake1", null, false);
		objectives.Jump_button = Button("JumpButton", null, false);
		objectives.helpButton = Button("HelpButton", null, false);
		objectives.objectivesDialouge = Thing("ObjectivesDialog");
		objectives.playButton = Button("PlayButton", objectives.objectivesDialouge);
		// Place fields are set 100 apart along x at height 300, in the order GetFields returns
		// them: the first at (100, 300, 0), the second at (200, 300, 0); a field that both starts
		// with place and ends with objective is treated as a place.
		int slot = 0;
		foreach (FieldInfo field in typeof(Objectives).GetFields())
			if (field.Name.StartsWith("place"))
			{
				GameObject place = Thing(field.Name, objectives.objectivesDialouge);
				place.transform.position = new Vector3(100 * ++slot, 300, 0);
				field.SetValue(objectives, place);
			}
			else if (field.Name.ToLower().EndsWith("objective"))
			{
				// Each objective icon starts inactive and holds a child of the same name with the
				// TextMesh.
				GameObject icon = Thing(field.Name, objectives.objectivesDialouge, false);
				Thing(field.Name, icon).AddComponent<TextMesh>();
				field.SetValue(objectives, icon);
			}
	}

	// NAME at (X, 0, Z) under a parent tagged KIND; water lies just under the ground.
	void Put(string kind, string tag, float x, float z, string name)
	{
		// Every call makes a new parent named and tagged KIND, so two puts of the same kind give
		// two separate parents.
		GameObject parent = Thing(kind);
		parent.tag = kind;
		GameObject thing = Thing(name, parent);
		thing.tag = tag;
		thing.transform.position = new Vector3(x, tag == "water" ? -1 : 0, z);
		// With radius 1 on both, two put objects overlap once their centres are less than 2 apart.
		thing.AddComponent<Collider>().radius = 1;
		if (tag == "Enemy")
		{
			thing.layer = LayerMask.NameToLayer("ShipsLayer");
			thing.AddComponent<Animation>();
			PathWay path = Thing(name + " path").AddComponent<PathWay>();
			path.isCircular = true;
			for (int i = 0; i < 4; i++)
				Thing("node", path.gameObject).transform.position = new Vector3(x + 2 * (float)Math.Cos(i * Math.PI / 2), 0, z + 2 * (float)Math.Sin(i * Math.PI / 2));
			Way_Points walker = thing.AddComponent<Way_Points>();
			walker.pathWay = path;
			// The walker stays still until a script enables it.
			walker.enabled = false;
		}
	}

	// A drag from the middle of the stick; no drag lets go.
	void Stick(Vector3 drag)
	{
		GameObject stick = objectives.joyStick_obj;
		// A zero drag counts as letting go, so "stick 0 0" releases the stick.
		if (drag.x == 0 && drag.y == 0)
		{
			stick.SendMessage("OnMouseUp");
			return;
		}
		// The touch goes down at the origin and then moves to drag, so JoyStick reads drag divided
		// by its radius.
		Input.mousePosition = Vector3.zero;
		stick.SendMessage("OnMouseDown");
		Input.mousePosition = drag;
		stick.SendMessage("OnMouseDrag");
	}

	// True once a script has loaded a level: this scene is gone.
	public bool unloaded { get { return !gamePlay.gameObject.activeInHierarchy; } }

	/// <summary>
	/// Runs one command line and returns Describe, or a reply naming an unknown command, a missing
	/// or unreadable number, or a touch on an object that is not found among active ones or whose
	/// renderer is off.
	/// </summary>
	public string Do(string line)
	{
		string[] word = line.Trim().Split(' ');
		string rest = string.Join(" ", word.Skip(1));
		try
		{
			switch (word[0])
			{
			case "put":
				// The words from the sixth on form the name, so a name may hold spaces; a put
				// without a name gives an empty name rather than an error.
				Put(word[1], word[2], Number(word[3]), Number(word[4]), string.Join(" ", word.Skip(5)));
				break;
			case "touch":
				GameObject button = GameObject.Find(rest);
				// An object with no Renderer counts as shown; only a missing object or a disabled
				// renderer is refused.
				if (button == null || button.renderer != null && !button.renderer.enabled)
					return "no shown button " + rest;
				Engine.Frame(() => button.SendMessage("OnMouseDown"));
				break;
			case "stick":
				// The numbers are scaled by the joystick's radius so that Stick's drag maps back
				// to them: with radius 100, "stick 0.5 -1" drags by (50, -100) and the stick reads
				// (0.5, -1).
				Vector3 drag = new Vector3(Number(word[1]), Number(word[2])) * objectives.joyStick_obj.GetComponent<JoyStick>().radius;
				Engine.Frame(() => Stick(drag));
				break;
			case "jump":
				Engine.Frame(() => Input.PressButton("Jump"));
				break;
			case "wait":
				// Steps whole frames until S seconds have passed, and stops early once a level
				// load unloads this scene; the 0.001 margin keeps float rounding from adding a
				// frame, so if frameStep were 0.02, "wait 0.1" would run 5 frames.
				for (float waited = 0; waited < Number(word[1]) - 0.001f && !unloaded; waited += Engine.frameStep)
					Engine.Frame();
				break;
			default:
				return "unknown command: " + line;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			// Only format and index errors become a reply; any other exception from the game's
			// scripts passes on to the caller.
			return "cannot read: " + line;
		}
		return Describe();
	}

	// What the screen and speakers would show now.
	public string Describe()
	{
		// Once unloaded, only the name of the loaded level is reported.
		if (unloaded)
			return "loaded " + Application.loadedLevelName;
		Vector3 forward = goat.transform.forward;
		string sounds = "";
		foreach (AudioSource source in Object.FindObjectsOfType(typeof(AudioSource)))
		{
			int before;
			heard.TryGetValue(source, out before);
			sounds += string.Concat(source.played.Skip(before).Select(c => " " + source.name + ":" + c.name));
			heard[source] = source.played.Count;
		}
		GameObject[] dialogs = { objectives.objectivesDialouge, gamePlay.pauseDialouge, gamePlay.tutorialDialouge };
		// The heading is the angle of the goat's forward in the ground plane, clockwise from +z:
		// forward (1, 0, 0) gives atan2(1, 0) = 90, and adding 360 before % 360 turns -90 into
		// 270.
		return string.Format(CultureInfo.InvariantCulture, "t={0:0.00} cam={1} goat={2} heading={3:0} clip={4} scale={5:0.00} dialogs=[{6}] texts=[{7}] gui=[{8}] sounds=[{9}]",
			Time.timeSinceLevelLoad,
			string.Join("+", Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).Select(c => c.name)),
			goat.transform.position,
			(Math.Atan2(forward.x, forward.z) * 180 / Math.PI + 360) % 360,
			string.Join("+", goat.animation.Cast<AnimationState>().Where(s => goat.animation.IsPlaying(s.name)).Select(s => s.name)),
			Time.timeScale,
			string.Join(", ", dialogs.Where(d => d.activeInHierarchy).Select(d => d.name)),
			string.Join(", ", Object.FindObjectsOfType(typeof(TextMesh)).Cast<TextMesh>().Where(t => t.text != "").Select(t => t.name + " " + t.text)),
			string.Join(", ", GUI.drawn.Select(d => string.Format(CultureInfo.InvariantCulture, "{0} {1:0}x{2:0}", d.Value.name, d.Key.width, d.Key.height))),
			sounds.Trim());
	}

	// The argument is the level, as the menu scene would set it; PlayerPrefs stay in the working folder.
	public static void Main(string[] args)
	{
		// With no argument the level is 1; an argument that is not a number throws FormatException
		// before any scene is built.
		PlayerPrefs.SetInt("Level", args.Length > 0 ? int.Parse(args[0]) : 1);
		Env1 scene = new Env1();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "")
				continue;
			Console.WriteLine(scene.Do(line));
			// A load of Env1 itself starts over with a fresh scene and reading goes on; a load of
			// any other level ends the loop.
			if (scene.unloaded)
			{
				if (Application.loadedLevelName != "Env1")
					break;
				scene = new Env1();
			}
		}
		PlayerPrefs.Save();
	}
}
