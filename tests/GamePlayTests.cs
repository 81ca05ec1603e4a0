/*
 * Checks GamePlay by typing commands through Program.Run, which runs one frame each time. Each
 * test then reads GamePlay's statics, the behaviours' enabled flags, PlayerPrefs and the captured
 * console text. Click positions are GUI pixels that land on the buttons GamePlay lays out for 1280
 * by 720.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// GamePlay keeps its state in statics, so the tests share one class and run one at a time; each
// starts on level 2 at 1280 by 720 with no prefs, its console output kept to read.
public class GamePlayTests
{
	/// <summary>
	/// Everything written to the console goes here, including the draw, sound and load lines.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Launch does not reset the flags that commands set, so they are cleared here before the scene
	/// loads.
	/// </summary>
	public GamePlayTests()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Status.blood1 = false;
		FPSInputController.slider = false;
		enimieslength.complete = false;
		Program.Launch(2, 1280, 720);
	}

	/// <summary>
	/// Splitting gives one more piece than there are matches. "a x b x" split on "x" gives three
	/// pieces, so the count is 2.
	/// </summary>
	int Count(string text) { return output.ToString().Split(text).Length - 1; }

	[Fact]
	public void LevelStartResetsTheLevelAndLogsItsScreen()
	{
		Program.Run("escape");
		Program.Run("score 50");
		Program.Run("health 10");
		PlayerPrefs.SetInt("GameOver", 1);
		PlayerPrefs.SetInt("LevelClear", 1);
		Time.timeScale = 0;
		// LoadScene is called directly, so Start runs but no frame does. The values checked are
		// therefore Start's resets.
		Program.LoadScene(3);
		Assert.Equal((1000f, 0, false, 1f), (GamePlay.playerHealth, GamePlay.score, GamePlay.isPause, Time.timeScale));
		Assert.Equal((0, 0, 0), (PlayerPrefs.GetInt("Pause"), PlayerPrefs.GetInt("GameOver"), PlayerPrefs.GetInt("LevelClear")));
		Assert.Contains("analytics screen: Level2", output.ToString());

		output.GetStringBuilder().Clear();
		// A loaded level of 7 lies outside 2 to 6. Building the level directly then must log no
		// screen.
		Application.loadedLevel = 7;
		Program.CreateLevel();
		Assert.DoesNotContain("analytics", output.ToString());
	}

	[Fact]
	public void MusicAndSoundFollowTheirSettings()
	{
		PlayerPrefs.SetString("MusicOn", "False");
		PlayerPrefs.SetString("SoundOn", "False");
		// The level command loads the scene at the frame's end, so Start reads the prefs set
		// above.
		Program.Run("level 2");
		Assert.Equal((false, 0f), (Program.gamePlay.music.enabled, AudioListener.volume));

		PlayerPrefs.DeleteAll();
		Program.Run("level 2");
		Assert.Equal((true, 1f), (Program.gamePlay.music.enabled, AudioListener.volume));
		Assert.Equal(("True", "True"), (PlayerPrefs.GetString("MusicOn"), PlayerPrefs.GetString("SoundOn")));
	}

	[Fact]
	public void ZombieHitPlaysOnceAndItsFlagClearsAfterHalfASecond()
	{
		Program.Run("hit");
		Assert.False(Status.blood1);
		Assert.True(Program.gamePlay.tex);
		// The flag clears half a second after the hit. The clock stands 0.4 past it here and 0.6
		// past it below.
		Program.Run("wait 0.4");
		Assert.True(Program.gamePlay.tex);
		Program.Run("wait 0.2");
		Assert.False(Program.gamePlay.tex);
		Assert.Equal(1, Count("sound: zombieAttack2 x2"));
	}

	[Theory]
	[InlineData("escape")]
	[InlineData("click 100 100")]
	public void EscapeOrThePauseButtonPauses(string command)
	{
		Program.Run(command);
		GamePlay gamePlay = Program.gamePlay;
		Assert.Equal((true, 0f), (GamePlay.isPause, Time.timeScale));
		Assert.Equal((false, false, false), (gamePlay.fpsController.enabled, gamePlay.fpsInputController.enabled, gamePlay.gunHandle.enabled));
		Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
	}

	[Fact]
	public void PauseMenuResumesRestartsAndGoesToTheMainMenu()
	{
		PlayerPrefs.SetString("SoundOn", "False");
		// With sound off, resuming must bring the volume back to 0, not to 1.
		Program.Run("level 2");
		Program.Run("escape");
		Program.Run("click 200 200");
		GamePlay gamePlay = Program.gamePlay;
		Assert.Equal((false, 1f, 0f), (GamePlay.isPause, Time.timeScale, AudioListener.volume));
		Assert.Equal((true, true, true), (gamePlay.fpsController.enabled, gamePlay.fpsInputController.enabled, gamePlay.gunHandle.enabled));

		Program.Run("escape");
		// Restart reloads the scene, so a new GamePlay replaces the old one.
		Program.Run("click 200 400");
		Assert.Contains("load level 2", output.ToString());
		Assert.NotSame(gamePlay, Program.gamePlay);

		Program.Run("escape");
		Program.Run("click 200 570");
		Assert.Equal(1, Application.loadedLevel);
		// The restart and the main-menu load each start the indicator once.
		Assert.Equal(2, Count("activity indicator started: Large"));
	}

	[Fact]
	public void GameOverKeepsTheBestScoreAndGoesToTheMainMenu()
	{
		PlayerPrefs.SetInt("bestScore", 100);
		Program.Run("score 50");
		Program.Run("health 0");
		Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
		Assert.True(GamePlay.isGameOver);
		Assert.False(Program.gamePlay.fpsInputController.enabled);
		// A score of 50 does not beat 100, so the best score stays.
		Assert.Equal(100, PlayerPrefs.GetInt("bestScore"));

		Program.Run("score 150");
		// The prefs file is read here, so the frame must have saved it already.
		Assert.Contains("bestScore=150", File.ReadAllText("PlayerPrefs.txt"));

		Program.Run("click 200 200");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ZoomSliderSetsTheZoomOnlyWhileShown()
	{
		Gun.SliderValue = 1.5f;
		// The slider is not shown yet, so this click must leave the zoom alone.
		Program.Run("click 100 288");
		Assert.Equal(1.5f, Gun.SliderValue);

		Program.Run("zoom");
		Program.Run("click 100 288");
		Assert.Equal(3f, Gun.SliderValue);
		// The slider's top sets 3 and its bottom sets 0.
		Program.Run("click 100 612");
		Assert.Equal(0f, Gun.SliderValue);
	}

	[Fact]
	public void LevelClearedStopsTheTimerAndPausing()
	{
		Program.Run("clear");
		Assert.False(Program.gamePlay.timer.enabled);
		Program.Run("escape");
		// Once the level is cleared, Escape no longer pauses.
		Assert.False(GamePlay.isPause);
	}

	[Fact]
	public void FontSizesFollowTheScreenWidth()
	{
		Program.Run("wait 0");
		// The sizes are a fortieth and a tenth of the width: 1280 gives 32 and 128, and 640 gives
		// 16 and 64.
		Assert.Equal((32, 128), (Program.gamePlay.guiSkin.customStyles[2].fontSize, Program.gamePlay.guiSkin.customStyles[3].fontSize));

		Program.Launch(2, 640, 360);
		Program.Run("wait 0");
		Assert.Equal((16, 64), (Program.gamePlay.guiSkin.customStyles[2].fontSize, Program.gamePlay.guiSkin.customStyles[3].fontSize));
	}
}
