// Does Unity's part for GamePlay and no more: loads a level's scene, runs one frame a typed
// command, and feeds the frame its input.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Run returns this list for an unknown word, for a word given the wrong count of numbers, and
	/// for any number that does not parse.
	/// </summary>
	public const string Commands = "commands: click X Y, escape, wait S, hit, health N, score N, zoom, clear, level N";
	/// <summary>
	/// This is the loaded level's GamePlay. It is null while the loaded scene is not a level from 2
	/// to 6, so Frame and State test it before use.
	/// </summary>
	public static GamePlay gamePlay;

	public static void Main(string[] args)
	{
		// The width and height are read only when three arguments are given. With two arguments,
		// the second is ignored and the screen is 1280 by 720.
		Launch(args.Length > 0 ? int.Parse(args[0]) : 2, args.Length > 2 ? int.Parse(args[1]) : 1280, args.Length > 2 ? int.Parse(args[2]) : 720);
		// Each input line is one command and one frame, and its state is printed. The loop ends at
		// end of input.
		for (string line; (line = Console.ReadLine()) != null; )
			Console.WriteLine(Run(line));
		// The prefs reach the file here only if the game has not saved them itself.
		PlayerPrefs.Save();
	}

	public static void Launch(int level, int width, int height)
	{
		Screen.width = width;
		Screen.height = height;
		// This is set before the first scene loads, because a level's Start logs its screen
		// through this instance, as the tests read.
		GoogleAnalyticsV3.instance = new GoogleAnalyticsV3();
		LoadScene(level);
	}

	public static void LoadScene(int level)
	{
		Application.loadedLevel = level;
		// Emptying the list drops the old scene. Invokes still pending for its objects then skip
		// in AdvanceTime, and FindObjectOfType no longer finds them.
		Object.loaded.Clear();
		gamePlay = null;
		if (level >= 2 && level <= 6)
			CreateLevel();
		else
			Console.WriteLine("scene " + level + (level == 1 ? " is the main menu, which" : "") + " is not in this project: type level N, N from 2 to 6");
	}

	// The level scene's objects, then GamePlay's Start.
	public static void CreateLevel()
	{
		// Every style is created so that a style's fields can be set without meeting null. State
		// reads the sizes at indices 2 and 3.
		var skin = new GUISkin { customStyles = new GUIStyle[7], horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle() };
		for (int i = 0; i < skin.customStyles.Length; i++)
			skin.customStyles[i] = new GUIStyle();
		gamePlay = new GamePlay { guiSkin = skin, music = new AudioSource { name = "music" }, audio = new AudioSource(), fpsController = new FPSController(), fpsInputController = new FPSInputController(), gunHandle = new GunHanddle() };
		// Each public Texture or AudioClip field gets an asset named after the field. A clip field
		// zombieAttack2 played at scale 2 prints "sound: zombieAttack2 x2".
		foreach (FieldInfo field in typeof(GamePlay).GetFields())
			if (field.FieldType == typeof(Texture) || field.FieldType == typeof(AudioClip))
			{
				var asset = (Object)Activator.CreateInstance(field.FieldType);
				asset.name = field.Name;
				field.SetValue(gamePlay, asset);
			}
		gamePlay.clockFG.width = 512;
		// Nothing keeps this instance, but its constructor puts it in the loaded scene before
		// Start runs.
		new TimerClass();
		// SendMessage also finds non-public methods, so Start can be private.
		gamePlay.SendMessage("Start");
	}

	// Carries out one command, runs one frame and returns the state; an unknown command returns the list of commands.
	public static string Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The numbers are the words after the first. A blank line has no words, so its key is "
		// 0", which matches no case.
		var numbers = new float[Math.Max(words.Length - 1, 0)];
		for (int i = 0; i < numbers.Length; i++)
			if (!float.TryParse(words[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]))
				return Commands;
		// The key is the word plus the count of numbers. "click 100 200" becomes "click 2", while
		// "click 5" becomes "click 1" and returns the list.
		switch ((words.Length > 0 ? words[0] : "") + " " + numbers.Length)
		{
			case "click 2": GUI.click = (numbers[0], numbers[1]); break;
			case "escape 0": Input.keyDown = KeyCode.Escape; break;
			// Invokes that fall due in this wait run before the frame does.
			case "wait 1": MonoBehaviour.AdvanceTime(numbers[0]); break;
			case "hit 0": Status.blood1 = true; break;
			case "health 1": GamePlay.playerHealth = numbers[0]; break;
			case "score 1": GamePlay.score = (int)numbers[0]; break;
			case "zoom 0": FPSInputController.slider = true; break;
			case "clear 0": enimieslength.complete = true; break;
			// This only records the level. The scene changes at the end of Frame, so this frame
			// still runs the old level.
			case "level 1": Application.LoadLevel((int)numbers[0]); break;
			default: return Commands;
		}
		Frame();
		return State();
	}

	public static void Frame()
	{
		if (gamePlay != null)
		{
			// Update runs before OnGUI, so a flag that a command set is handled in Update before
			// the GUI draws.
			gamePlay.SendMessage("Update");
			gamePlay.SendMessage("OnGUI");
		}
		// Input lasts one frame. A click that no button used is dropped here.
		GUI.click = null;
		Input.keyDown = KeyCode.None;
		// A LoadLevel from this frame is carried out only after both messages have finished on the
		// old GamePlay.
		if (Application.pendingLevel is int level)
		{
			Application.pendingLevel = null;
			LoadScene(level);
		}
	}

	static string State()
	{
		if (gamePlay == null)
			return "level " + Application.loadedLevel;
		// The invariant culture keeps decimal points as dots on any machine.
		return FormattableString.Invariant($"level {Application.loadedLevel} isPause {GamePlay.isPause} isGameOver {GamePlay.isGameOver} playerHealth {GamePlay.playerHealth} score {GamePlay.score} timeScale {Time.timeScale} volume {AudioListener.volume} music {gamePlay.music.enabled} fpsController {gamePlay.fpsController.enabled} fpsInputController {gamePlay.fpsInputController.enabled} gun {gamePlay.gunHandle.enabled} timer {gamePlay.timer.enabled} tex {gamePlay.tex} zoom {Gun.SliderValue} fontSizes {gamePlay.guiSkin.customStyles[2].fontSize} {gamePlay.guiSkin.customStyles[3].fontSize}");
	}
}
