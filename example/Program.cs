// Does Unity's part for the scripts. It builds each scene's objects in code with their
// inspector values, and feeds the commands read from standard input in as clicks, keys and time.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static readonly string[] Scenes = { "PianoScene", "GuitarScene", "PlaylistScene", "Playlist2Scene", "MenuScene", "BreakScene" };

	private static readonly string[] Keys = { "C4", "D4", "E4", "F4", "G4", "A4", "B4", "C5" };
	private static readonly string[] PianoTypes = { "Piano", "Cat", "Chicken", "Cow", "Dog", "Duck", "Horse", "Sheep" };

	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	public static void Start()
	{
		Engine.Boot(Scenes, Build);
	}

	/// <summary>
	/// Runs one command and at least one frame.
	/// </summary>
	public static void Run(string line)
	{
		// RemoveEmptyEntries drops the empty words that repeated spaces would give. A blank line
		// leaves the command empty, so it matches no branch, prints nothing and only runs the
		// closing frame.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : string.Empty;
		// The second word is looked up for every command, but only click and mouse use the object;
		// the other commands use the word itself.
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		KeyCode key;

		// A click or mouse press on a name that finds no object only reports it, and the frame
		// still runs below.
		if ((command == "click" || command == "mouse") && target == null)
		{
			Console.WriteLine("no object " + (words.Length > 1 ? words[1] : string.Empty));
		}
		else if (command == "click" && words.Length > 2)
		{
			Click(target, words[2], words.Length > 3 ? words[3] : null);
		}
		else if (command == "mouse")
		{
			// With two more numbers the press lands at that point; "mouse Ball 3 4" gives (3, 4,
			// 0). Otherwise it lands on the object's own position.
			Vector3 point = words.Length > 3 ? new Vector3(Number(words[2]), Number(words[3]), 0) : target.transform.position;
			// MouseDown runs no frame of its own; the closing frame below is the one that follows
			// the press.
			Engine.MouseDown(target, point);
		}
		else if (command == "key" && words.Length > 1 && char.IsLetter(words[1][0]) && Enum.TryParse(words[1], true, out key) && key != KeyCode.None)
		{
			Engine.Key(key);
		}
		else if (command == "wait" && words.Length > 1)
		{
			// The words give seconds of unscaled frame time, so "wait 0.1" steps about five frames
			// of 0.02 plus the closing frame, whatever the time scale is. The bound is parsed
			// again on each pass.
			for (float waited = 0; waited < Number(words[1]); waited += Engine.FrameTime)
			{
				Engine.Frame();
			}
		}
		else if (command == "mic")
		{
			// Each word after "mic" becomes one sample. "mic" alone gives an empty array, so the
			// next recording hears nothing.
			Microphone.Hear(Array.ConvertAll(words[1..], Number));
		}
		else if (command == "scene" && words.Length > 1)
		{
			// LoadLevel only marks the scene; it is built at the end of the closing frame below.
			Application.LoadLevel(words[1]);
		}
		else if (command != string.Empty)
		{
			// Known commands that lack their words ("wait" alone, "key" with a bad name) also end
			// up here.
			Console.WriteLine("unknown command: " + line);
		}
		// Every line, even an empty one, advances time by at least one frame.
		Engine.Frame();
	}

	private static float Number(string word)
	{
		// The invariant culture makes "0.5" parse the same on any locale. A word that is not a
		// number throws FormatException, and Run does not catch it.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// What a uGUI button or event trigger does: calls the public method on the object's
	/// components, with the argument as its int or string parameter.
	/// </summary>
	private static void Click(GameObject target, string method, string arg)
	{
		foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
		{
			// GetMethod finds only public methods. The first component that has one takes the
			// click, and no later component is tried.
			MethodInfo found = behaviour.GetType().GetMethod(method);
			if (found != null)
			{
				ParameterInfo[] parameters = found.GetParameters();
				try
				{
					// A method with no parameters is invoked with null arguments. Otherwise the
					// word is converted to the first parameter's type: "2" becomes the int 2, and
					// a missing word becomes string.Empty, which fails for an int. That error, or
					// a method with two or more parameters, is caught below and reported.
					object[] args = parameters.Length == 0 ? null : new object[] { Convert.ChangeType(arg ?? string.Empty, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
					found.Invoke(behaviour, args);
				}
				catch (Exception e)
				{
					// As Unity logs an error in a handler, and the game goes on.
					Console.WriteLine("error in " + method + ": " + (e.InnerException ?? e).Message);
				}
				return;
			}
		}
		Console.WriteLine("no method " + method + " on " + target.name);
	}

	/// <summary>
	/// Makes an object, under a parent where one is given, with components of the given types.
	/// </summary>
	private static GameObject Make(string name, GameObject parent, params Type[] types)
	{
		GameObject made = new GameObject(name);
		if (parent != null)
		{
			// Children count in the engine's scene handling: an object is kept across a load only
			// if its root is kept, and destroying an object destroys its children too.
			made.transform.parent = parent.transform;
		}
		foreach (Type type in types)
		{
			made.AddComponent(type);
		}
		return made;
	}

	/// <summary>
	/// In the stub, Resources gives a blank asset whose name is the path, so the names show up in
	/// the sound and texture lines.
	/// </summary>
	private static T Load<T>(string path) where T : UnityEngine.Object
	{
		return (T)Resources.Load(path, typeof(T));
	}

	/// <summary>
	/// Engine.Load calls this with output muted. Build indices follow Scenes: 0 and 1 build the
	/// piano, 2 and 3 the playlists, 4 the menu and any other index the break scene.
	/// </summary>
	private static void Build(int level)
	{
		if (level <= 1)
		{
			BuildPiano();
		}
		else if (level <= 3)
		{
			Make("GameController", null, typeof(GameController), typeof(PlaylistSceneScript)).tag = "GameController";
			BuildMusic();
		}
		else if (level == 4)
		{
			BuildMenu();
		}
		else
		{
			Make("GameController", null, typeof(GameController), typeof(BreakScript)).tag = "GameController";
		}
	}

	/// <summary>
	/// GameMusic keeps its root across scenes; a later copy destroys itself.
	/// </summary>
	private static void BuildMusic()
	{
		GameObject gameMusic = Make("GameMusic", null, typeof(GameMusic), typeof(AudioSource));
		gameMusic.tag = "GameMusic";
		// Music hangs under the GameMusic root, so it is kept or dropped together with it.
		GameMusicDispatcher dispatcher = Make("Music", gameMusic, typeof(GameMusicDispatcher), typeof(Image)).GetComponent<GameMusicDispatcher>();
		dispatcher.btnMusic1 = Load<Sprite>("Pictures/Menu/btnMusic1");
		dispatcher.btnMusic2 = Load<Sprite>("Pictures/Menu/btnMusic2");
		dispatcher.btnMusic3 = Load<Sprite>("Pictures/Menu/btnMusic3");
		dispatcher.btnMusic4 = Load<Sprite>("Pictures/Menu/btnMusic4");
		dispatcher.music1 = Load<AudioClip>("Music/Music1");
		dispatcher.music2 = Load<AudioClip>("Music/Music2");
		dispatcher.music3 = Load<AudioClip>("Music/Music3");
	}

	private static GameObject Effect(string name, float lifetime)
	{
		// Prefab takes the object out of the scene list. It then gets no Start or Update and is
		// not destroyed by a scene load; it is only a template to copy.
		GameObject effect = Make(name, null, typeof(DestroyByTime));
		effect.GetComponent<DestroyByTime>().lifetime = lifetime;
		return Engine.Prefab(effect);
	}

	private static Animator Dialog(string name)
	{
		Animator dialog = Make(name, null, typeof(Animator)).GetComponent<Animator>();
		// Dialogs start hidden. This print is muted anyway, since it happens during the build.
		dialog.SetBool("isHidden", true);
		return dialog;
	}

	/// <summary>
	/// PianoScene and GuitarScene.
	/// </summary>
	private static void BuildPiano()
	{
		Text songTitle = Make("SongTitle", null, typeof(Text)).GetComponent<Text>();
		Text songText = Make("SongText", null, typeof(Text)).GetComponent<Text>();
		GameObject cover = Make("Cover", null);
		// Inactive objects get no messages from the frame loop until they are activated.
		cover.SetActive(false);
		GameObject mixerLeft = Make("MixerLeft", null, typeof(Animator));
		GameObject mixerRight = Make("MixerRight", null, typeof(Animator));

		GameObject controller = Make("GameController", null, typeof(GameController), typeof(PianoController), typeof(PianoSceneScript), typeof(AdsManagerScript));
		controller.tag = "GameController";
		PianoSceneScript sceneScript = controller.GetComponent<PianoSceneScript>();
		sceneScript.songtitleText = songTitle;
		sceneScript.songText = songText;
		sceneScript.pnlCover = cover;
		sceneScript.animSettings = Dialog("SettingsDialog");
		sceneScript.animQuit = Dialog("QuitDialog");
		controller.GetComponent<AdsManagerScript>().isInterstitial = true;

		GameObject piano = Make("Piano", null);
		controller.GetComponent<PianoController>().piano = piano;
		// Each key's object is named by its tone, so commands can reach it as "C4".
		foreach (string tone in Keys)
		{
			GameObject key = Make(tone, piano, typeof(AudioSource), typeof(Image), typeof(PianoPlayer));
			key.audio.clip = Load<AudioClip>("Sounds/Piano/" + tone);
			PianoPlayer player = key.GetComponent<PianoPlayer>();
			player.pianoTone = tone;
			player.songText = songText;
			player.mixerLeft = mixerLeft;
			player.mixerRight = mixerRight;
			// Each key has an inactive Circle child.
			Make("Circle", key).SetActive(false);
		}

		// The autoplay player has no AudioSource, unlike the eight keys.
		PianoPlayer autoplay = Make("Autoplay", null, typeof(Image), typeof(PianoPlayer)).GetComponent<PianoPlayer>();
		autoplay.autoPlay = true;
		autoplay.songText = songText;
		autoplay.mixerLeft = mixerLeft;
		autoplay.mixerRight = mixerRight;

		GameObject magic = Make("Magic", null, typeof(MagicScript), typeof(AudioSource));
		magic.audio.clip = Load<AudioClip>("Sounds/Magic");
		MagicScript magicScript = magic.GetComponent<MagicScript>();
		magicScript.songTitleText = songTitle;
		magicScript.songText = songText;
		// Each effect is a template with a three-second lifetime, which is 150 frames at 0.02 and
		// time scale 1.
		magicScript.sfxSnow = Effect("Snow", 3);
		magicScript.sfxRain = Effect("Rain", 3);
		magicScript.sfxBubbles = Effect("Bubbles", 3);
		magicScript.sfxFirework = Effect("Firework", 3);

		// This makes eight buttons named TypePiano, TypeCat and so on, each with the click sound.
		foreach (string pianoType in PianoTypes)
		{
			GameObject button = Make("Type" + pianoType, null, typeof(PianoSwitcher), typeof(AudioSource));
			button.GetComponent<PianoSwitcher>().pianoType = pianoType;
			button.audio.clip = Load<AudioClip>("Sounds/Click");
		}

		BuildMusic();
		GameMusicOnOff speaker = Make("Speaker", null, typeof(GameMusicOnOff), typeof(GUITexture)).GetComponent<GameMusicOnOff>();
		speaker.speakerOn = Load<Texture2D>("Pictures/Menu/speakerOn");
		speaker.speakerOff = Load<Texture2D>("Pictures/Menu/speakerOff");
	}

	/// <summary>
	/// MenuScene, with the older scripts.
	/// </summary>
	private static void BuildMenu()
	{
		GameObject controller = Make("GameController", null, typeof(GameController), typeof(MenuScript));
		controller.tag = "GameController";
		controller.GetComponent<MenuScript>().subtitleText = Make("Subtitle", null, typeof(GUIText)).GetComponent<GUIText>();
		controller.GetComponent<MenuScript>().songText = Make("Song", null, typeof(GUIText)).GetComponent<GUIText>();
		BuildMusic();

		Make("Play", null, typeof(LauncherScript)).GetComponent<LauncherScript>().sceneName = "PianoScene";
		Make("Exit", null, typeof(LauncherScript)).GetComponent<LauncherScript>().isExitButton = true;
		Make("Home", null, typeof(LauncherScript)).GetComponent<LauncherScript>().isHomeButton = true;
		Make("Site", null, typeof(LauncherScript)).GetComponent<LauncherScript>().launchURL = "http://www.aldafen.example";

		// Songs is the dispatcher and English sets isEnglish; Indonesian sets neither. All three
		// get both playlist scene names.
		foreach (string name in new[] { "Songs", "English", "Indonesian" })
		{
			SceneLauncher launcher = Make(name, null, typeof(SceneLauncher)).GetComponent<SceneLauncher>();
			launcher.isDispatcher = name == "Songs";
			launcher.isEnglish = name == "English";
			launcher.sceneName1 = "PlaylistScene";
			launcher.sceneName2 = "Playlist2Scene";
		}
		// Song IDs index songs[id - 1], so Song1 picks Twinkle Twinkle Little Star and Song2 picks
		// Mary Had a Little Lamb.
		Make("Song1", null, typeof(SongSwitcher)).GetComponent<SongSwitcher>().songID = 1;
		Make("Song2", null, typeof(SongSwitcher)).GetComponent<SongSwitcher>().songID = 2;
		Make("Reset", null, typeof(ResetSongScript));

		Make("Button", null, typeof(ButtonScript), typeof(Image), typeof(AudioSource)).audio.clip = Load<AudioClip>("Sounds/Click");
		Make("Drum", null, typeof(AudioPlayer), typeof(AudioSource)).audio.clip = Load<AudioClip>("Sounds/Drum");

		ObjectMover cloud = Make("Cloud", null, typeof(ObjectMover)).GetComponent<ObjectMover>();
		cloud.leftPosX = -1;
		cloud.rightPosX = 1;
		UpDownMover balloon = Make("Balloon", null, typeof(UpDownMover)).GetComponent<UpDownMover>();
		balloon.upperPosY = 0.1f;
		balloon.bottomPosY = -0.1f;
		Make("Message", null, typeof(RandomMover));
		Make("Ball", null, typeof(MoveToClickPosition));
		// The explosion template lasts one second.
		Make("Bubble", null, typeof(DestroyByTouch)).GetComponent<DestroyByTouch>().explosion = Effect("Explosion", 1);
		Make("Pauser", null, typeof(Pauser));

		Make("Resolution", null, typeof(TransformResolution));
		Make("Logo", null).tag = "ScaleSize";
		GameObject board = Make("Board", null);
		board.tag = "ScalePosition";
		// The board starts at (5, 1, 0).
		board.transform.position = new Vector3(5, 1, 0);

		GameObject oldKey = Make("OldKey", null, typeof(PianoPlayerOld), typeof(AudioSource));
		PianoPlayerOld player = oldKey.GetComponent<PianoPlayerOld>();
		player.songText = Make("OldSongText", null, typeof(GUIText)).GetComponent<GUIText>();
		player.mixerLeft = Make("OldMixerLeft", null, typeof(Animator));
		player.mixerRight = Make("OldMixerRight", null, typeof(Animator));
		foreach (string tone in Keys)
		{
			GameObject overlay = Make("Off_" + tone, oldKey);
			overlay.SetActive(false);
			// Each of the eight Off_ names must be a public instance field of PianoPlayerOld;
			// otherwise GetField gives null and SetValue throws while the scene is built.
			typeof(PianoPlayerOld).GetField("Off_" + tone).SetValue(player, overlay);
		}
	}
}
