using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The stand-in engine and GameController keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the game does, driving the scenes as the example's commands do and
/// reading what a player would see and hear.
/// </summary>
public class SceneTests
{
	/// <summary>
	/// xUnit makes a new instance of the class for each test, so each test starts with an empty
	/// log.
	/// </summary>
	private readonly StringWriter output = new StringWriter();
	/// <summary>
	/// How many characters of output earlier Run calls have already returned.
	/// </summary>
	private int read;

	/// <summary>
	/// Starts the game afresh (with the break scene's visit count already past, so that no test but
	/// the ads one meets it) and runs the commands.
	/// </summary>
	private string Play(params string[] commands)
	{
		Console.SetOut(output);
		// The new object is not kept. The values it sets are expected to last through
		// GameController's static state before Program.Start builds the first scene.
		new GameController { ActiveSongID = 0, Language = "en", Instrument = "Piano", PianoType = "Piano", AdsCounter = 3, IsInterstitialCreated = false };
		Program.Start();
		return Run(commands);
	}

	/// <summary>
	/// Runs the commands and returns what was written since the last call.
	/// </summary>
	private string Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Run(command);
		}
		string all = output.ToString();
		// Only text past the saved offset is returned. With 120 characters read and 150 written,
		// the last 30 come back and read becomes 150.
		string seen = all.Substring(read);
		read = all.Length;
		return seen;
	}

	private static GameController Controller()
	{
		return GameObject.FindWithTag("GameController").GetComponent<GameController>();
	}

	[Fact]
	public void FreePlayKeyPlaysItsToneGreysAndMixersStop()
	{
		string seen = Play("click C4 OnTouchEnter", "click C4 OnTouchExit", "wait 1", "click E4 OnTouchEnter", "wait 1");
		// The newlines pin the order: the tone plays, then the key greys, then the left mixer
		// starts.
		Assert.Contains("sound C4 plays Sounds/Piano/C4 at pitch 1\nimage C4 RGBA(0.5, 0.5, 0.5, 1)\nanimator MixerLeft On true", seen);
		Assert.Contains("image C4 RGBA(1, 1, 1, 1)", seen);
		Assert.Contains("sound E4 plays Sounds/Piano/E4", seen);
		// After a second key and a further second the mixer is still on. It reads off only after
		// 0.3 more seconds.
		Assert.DoesNotContain("On false", seen);
		Assert.Contains("animator MixerLeft On false", Run("wait 0.3"));

		// After choosing the guitar, pressing and releasing D4 gives the same grey and white but
		// with alpha 0.6.
		seen = Run("click GameController Button_Settings_Select Guitar", "click D4 OnTouchEnter", "click D4 OnTouchExit");
		Assert.Contains("image D4 RGBA(0.5, 0.5, 0.5, 0.6)", seen);
		Assert.Contains("image D4 RGBA(1, 1, 1, 0.6)", seen);
	}

	[Fact]
	public void ChosenSongPlaysItsNextToneWithLyricAndCircle()
	{
		// Choosing song 2 marks its first tone with E4's circle.
		string seen = Play("click GameController Button_Playlist_Click", "click GameController Button_Song_Switcher_Click 2");
		Assert.Contains("shown E4/Circle", seen);
		// Any key plays the song's next tone. Pressing G4 shows the lyric, hides E4's circle and
		// plays E4, then the circle moves to D4.
		seen = Run("click G4 OnTouchEnter");
		Assert.Contains("text SongText: Mary had a little lamb,\nhidden E4/Circle\nsound E4 plays Sounds/Piano/E4", seen);
		Assert.Contains("shown D4/Circle", seen);
		seen = Run("click C5 OnTouchEnter");
		Assert.Contains("sound D4 plays", seen);
		// C5 pressed during the song never sounds as C5. The sound comes from D4, the song's next
		// key.
		Assert.DoesNotContain("C5", seen);
	}

	[Fact]
	public void AutoplayPlaysWithLengthsPausesAfterTheNoteAndResumes()
	{
		// With no song chosen, autoplay opens the playlist of the current language: English first,
		// then Indonesian.
		Assert.Contains("scene PlaylistScene loaded", Play("click Autoplay Button_Autoplay_Click"));
		Controller().Language = "id";
		Assert.Contains("scene Playlist2Scene loaded", Run("click GameController Button_Home_Click", "click Autoplay Button_Autoplay_Click"));

		Run("click GameController Button_Song_Switcher_Click 1");
		// The tone lengths decide how far 3.9 seconds of song 1 gets: three G4 tones and no F4.
		// The button shows pause while playing.
		string seen = Run("click Autoplay Button_Autoplay_Click", "wait 3.9");
		Assert.Contains("text SongText: Twinkle, twinkle, little star,", seen);
		Assert.Contains("image Autoplay Pictures/Menu/btnPause", seen);
		Assert.Equal(3, Regex.Matches(seen, "sound G4 plays").Count);
		Assert.DoesNotContain("sound F4", seen);

		// A click pauses only after the current note. The next second still plays one F4 and
		// reaches the next lyric, and the button turns back to play.
		seen = Run("wait 0.2", "click Autoplay Button_Autoplay_Click", "wait 1");
		Assert.Contains("text SongText: How I wonder what you are.", seen);
		Assert.Single(Regex.Matches(seen, "sound F4 plays"));
		Assert.Contains("image Autoplay Pictures/Menu/btnPlay", seen);

		// Resuming plays the next F4 at once without writing a lyric again.
		seen = Run("click Autoplay Button_Autoplay_Click");
		Assert.Contains("sound F4 plays", seen);
		Assert.DoesNotContain("SongText", seen);
	}

	[Fact]
	public void PlaylistsSetLanguageChooseSongAndLink()
	{
		// Page 1 opens the Indonesian playlist and stores the language both in PlayerPrefs and on
		// the controller.
		string seen = Play("click GameController Button_Playlist_Click", "click GameController Button_Page_Switcher_Click 1");
		Assert.Contains("scene Playlist2Scene loaded", seen);
		Assert.Equal("id", PlayerPrefs.GetString("Language"));
		Assert.Equal("id", Controller().Language);

		seen = Run("click GameController Button_Store_Click", "click GameController Button_Social_Click", "click GameController Button_Logo_Click");
		// The store, social and logo buttons each open one web link.
		Assert.Equal(3, Regex.Matches(seen, "open https?://").Count);

		seen = Run("click GameController Button_Song_Switcher_Click 3");
		Assert.Contains("scene PianoScene loaded", seen);
		Assert.Contains("text SongTitle: Burung Kakaktua", seen);
		Assert.Contains("shown C4/Circle", seen);

		// Page 0 switches back to English. Escape or Home in a playlist returns to the piano
		// scene.
		Assert.Contains("scene PlaylistScene loaded", Run("click GameController Button_Playlist_Click", "click GameController Button_Page_Switcher_Click 0"));
		Assert.Equal("en", PlayerPrefs.GetString("Language"));
		Assert.Contains("scene PianoScene loaded", Run("key Escape"));
		Assert.Contains("scene PianoScene loaded", Run("click GameController Button_Playlist_Click", "click GameController Button_Home_Click"));
	}

	[Fact]
	public void EscapeClosesQuitThenSettingsElseOpensQuit()
	{
		// The settings and quit dialogs open together over the cover.
		string seen = Play("click GameController Button_Settings_Click", "click GameController Button_Quit_Click");
		Assert.Contains("shown Cover", seen);
		Assert.Contains("animator SettingsDialog isHidden false", seen);
		Assert.Contains("animator QuitDialog isHidden false", seen);

		// Escape closes the top dialog first (quit, with the cover hidden), then settings. With
		// nothing open it brings the quit dialog up.
		Assert.Contains("animator QuitDialog isHidden true\nhidden Cover", Run("key Escape"));
		Assert.Contains("animator SettingsDialog isHidden true", Run("key Escape"));
		Assert.Contains("animator QuitDialog isHidden false", Run("key Escape"));
		Assert.Contains("quit", Run("click GameController Button_QuitYes_Click"));

		Controller().Language = "id";
		Assert.Contains("scene Playlist2Scene loaded", Run("click GameController Button_Playlist_Click"));
		// Home from the Indonesian playlist, then picking the guitar, loads the guitar scene and
		// stores the instrument.
		Assert.Contains("scene GuitarScene loaded", Run("click GameController Button_Home_Click", "click GameController Button_Settings_Select Guitar"));
		Assert.Equal("Guitar", Controller().Instrument);
	}

	[Fact]
	public void RecordingTrimsLeadingQuietAndTunesEveryKey()
	{
		// The two small leading samples are cut, so the clip starts at 0.5 and is padded with
		// zeros. C5's clip has 44100 samples, and pitches are 0.6 for C4, 0.8 for D4 and 2 for C5.
		string seen = Play("click GameController Button_Record_Click 1", "mic 0.01 -0.02 0.5 -0.04 0.3", "wait 1.4");
		Assert.Contains("text SongText: Recording piano tone...", seen);
		Assert.Contains("sound C4 plays Microphone [0.5, -0.04, 0.3, 0 ...] at pitch 0.6", Run("click C4 OnTouchEnter"));
		Assert.Equal(44100, GameObject.Find("C5").audio.clip.samples);
		Assert.Equal(0.8f, GameObject.Find("D4").audio.pitch, 3);
		Assert.Equal(2f, GameObject.Find("C5").audio.pitch, 3);
	}

	[Fact]
	public void PianoTypeButtonLoadsItsSoundsIntoEveryKey()
	{
		// After the recording, the Cow type button clicks, is stored, and loads Sounds/Cow into
		// the keys at pitch 1.
		string seen = Play("click GameController Button_Record_Click 1", "wait 1.4", "click TypeCow OnPianoSwitch Cow");
		Assert.Contains("sound TypeCow plays Sounds/Click", seen);
		Assert.Equal("Cow", Controller().PianoType);
		Assert.Contains("sound G4 plays Sounds/Cow/G4 at pitch 1", Run("click G4 OnTouchEnter"));
	}

	[Fact]
	public void MagicClearsTheSongThenShowsAnEffect()
	{
		Play("click GameController Button_Playlist_Click", "click GameController Button_Song_Switcher_Click 1", "click D4 OnTouchEnter");
		// Magic hides the current circle, resets the title and lyric to the prompt, and plays its
		// sound. By 1.3 seconds no effect has been made yet.
		string seen = Run("click Magic Button_Magic_Click", "wait 1.3");
		Assert.Contains("hidden C4/Circle\ntext SongTitle: Choose a song\ntext SongText: \nsound Magic plays Sounds/Magic", seen);
		Assert.Equal(0, Controller().ActiveSongID);
		Assert.DoesNotContain("made", seen);

		// Between 1.3 and 1.6 seconds one of four effects is cloned, and it is destroyed within
		// three more seconds.
		Match made = Regex.Match(Run("wait 0.3"), "made (Snow|Rain|Bubbles|Firework)\\(Clone\\)");
		Assert.True(made.Success);
		Assert.Contains("destroyed " + made.Groups[1].Value, Run("wait 3"));
	}

	[Fact]
	public void BackgroundMusicIsKeptAndCyclesTracks()
	{
		// Turning music on plays the first track, and the speaker turns it off and on again.
		string seen = Play("click Music Button_Music_Click", "mouse Speaker", "mouse Speaker");
		Assert.Contains("image Music Pictures/Menu/btnMusic2\nsound GameMusic plays Music/Music1", seen);
		Assert.Contains("texture Speaker: Pictures/Menu/speakerOff\nsound GameMusic stopped", seen);
		Assert.Contains("texture Speaker: Pictures/Menu/speakerOn\nsound GameMusic plays Music/Music1", seen);

		// The four clicks go to track 2, track 3, off, and track 1 again, with button images 3, 4,
		// 1 and 2.
		seen = Run("click Music Button_Music_Click", "click Music Button_Music_Click", "click Music Button_Music_Click", "click Music Button_Music_Click");
		Assert.Contains("btnMusic3\nsound GameMusic plays Music/Music2", seen);
		Assert.Contains("btnMusic4\nsound GameMusic plays Music/Music3", seen);
		Assert.Contains("btnMusic1\nsound GameMusic stopped", seen);

		// Reloading the menu keeps the music state from the last click and leaves a single
		// GameMusic object.
		Assert.Contains("image Music Pictures/Menu/btnMusic2", Run("scene MenuScene"));
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(GameObject)), o => o.name == "GameMusic");
		Assert.Contains("destroyed Music", Run("scene BreakScene"));
	}

	[Fact]
	public void ThirdVisitShowsTheBreakSceneInterstitialOnce()
	{
		string seen = Play();
		// The counter is set after Play, so the menu load still misses the break scene but the
		// next piano load shows it. It hides the banner and shows the interstitial.
		Controller().AdsCounter = 1;
		Assert.Contains("ad banner", seen);
		Assert.DoesNotContain("BreakScene", Run("scene MenuScene"));

		seen = Run("scene PianoScene");
		Assert.Contains("scene BreakScene loaded\nad banner ca-app-pub-0000000000000000/0000000000 hidden\nad interstitial", seen);
		Assert.Contains("scene PianoScene loaded", Run("key Escape"));
		Assert.DoesNotContain("BreakScene", Run("scene MenuScene"));

		// Opening the break scene again does not show the interstitial a second time, and Home
		// leaves it.
		seen = Run("scene BreakScene", "click GameController Button_Home_Click");
		Assert.DoesNotContain("interstitial", seen);
		Assert.Contains("scene PianoScene loaded", seen);
	}

	[Fact]
	public void MenuLanguageSongsAndLaunchers()
	{
		Play();
		// Set before the menu loads, so the menu reads Indonesian.
		PlayerPrefs.SetString("Language", "id");
		Assert.Contains("text Subtitle: Pilih lagu", Run("scene MenuScene"));
		Assert.Contains("scene Playlist2Scene loaded", Run("mouse Songs"));
		Assert.Contains("scene PlaylistScene loaded", Run("scene MenuScene", "mouse English"));
		Assert.Equal("en", PlayerPrefs.GetString("Language"));
		Assert.Contains("scene Playlist2Scene loaded", Run("scene MenuScene", "mouse Indonesian"));

		Assert.Contains("text SongTitle: Mary Had a Little Lamb", Run("scene MenuScene", "mouse Song2"));
		Assert.Contains("text Subtitle: Mary Had a Little Lamb", Run("scene MenuScene"));
		// Reset returns to the Indonesian prompt because the Indonesian button stored that
		// language.
		Assert.Contains("text SongTitle: Pilih lagu", Run("mouse Reset"));

		// Escape in the menu quits rather than opening a dialog.
		Assert.Contains("quit", Run("scene MenuScene", "key Escape"));
		Assert.Contains("open http://www.aldafen.example", Run("mouse Site"));
		Assert.Contains("quit", Run("mouse Exit"));
		Assert.Contains("scene PianoScene loaded", Run("mouse Play"));
		Assert.Contains("scene PianoScene loaded", Run("scene MenuScene", "mouse Home"));
	}

	[Fact]
	public void ButtonGreysAndClicksAndDrumPlays()
	{
		string seen = Play("scene MenuScene", "click Button OnTouchDown", "click Button OnTouchUp", "click Button OnTouchEnter", "click Button OnTouchExit", "mouse Drum");
		// Down and Enter each grey the button and click, and Up and Exit each restore white, hence
		// two of each.
		Assert.Equal(2, Regex.Matches(seen, "image Button RGBA\\(0.5, 0.5, 0.5, 1\\)\nsound Button plays Sounds/Click").Count);
		Assert.Equal(2, Regex.Matches(seen, "image Button RGBA\\(1, 1, 1, 1\\)").Count);
		Assert.Contains("sound Drum plays Sounds/Drum", seen);
	}

	[Fact]
	public void MoversMoveAndVanish()
	{
		Play("scene MenuScene", "wait 0.01");
		GameController controller = Controller();
		// After 0.01 seconds Message is 0.02 from the origin.
		Assert.Equal(0.02f, Vector3.Distance(GameObject.Find("Message").transform.position, new Vector3(0, 0, 0)), 4);
		Assert.True(controller.IsMessageRunning);

		// The ball is sent toward (2, 1). The bubble is destroyed and an explosion is cloned,
		// while the cloud drifts left and the balloon rises.
		string seen = Run("mouse Ball 2 1", "mouse Bubble", "wait 0.5");
		Assert.True(GameObject.Find("Cloud").transform.position.x < -0.4f);
		Assert.True(GameObject.Find("Balloon").transform.position.y > 0);
		Assert.Contains("made Explosion(Clone)", seen);
		Assert.Contains("destroyed Bubble", seen);

		seen = Run("wait 1.5");
		Assert.Contains("destroyed Explosion(Clone)", seen);
		Assert.Contains("destroyed Cloud", seen);
		Assert.Contains("destroyed Balloon", seen);
		// By two seconds the explosion, cloud and balloon are gone and the ball is within 0.05 of
		// (2, 1).
		Assert.True(Vector3.Distance(GameObject.Find("Ball").transform.position, new Vector3(2, 1, 0)) <= 0.05f);

		Run("scene PianoScene");
		// Loading the piano scene clears the message flag on the controller found earlier.
		Assert.False(controller.IsMessageRunning);
	}

	[Fact]
	public void PKeyPausesAndResumesTime()
	{
		// Each p toggles the time scale between 0 and 1.
		Play("scene MenuScene", "key p");
		Assert.Equal(0, Time.timeScale);
		Run("key p");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ScreenFitScalesTaggedObjectsByAspect()
	{
		// At 16:9 the logo's scale is 0.92 and the board sits at x 5.
		Play("scene MenuScene");
		Assert.Equal(0.92f, GameObject.Find("Logo").transform.localScale.x, 3);
		Assert.Equal(5f, GameObject.Find("Board").transform.position.x, 3);
		try
		{
			Camera.main.aspect = 4f / 3;
			Run("scene MenuScene");
			Assert.Equal(0.82f, GameObject.Find("Logo").transform.localScale.y, 3);
			Assert.Equal(0.82f, GameObject.Find("Board").transform.localScale.y, 3);
			Assert.Equal(3.55f, GameObject.Find("Board").transform.position.x, 3);
		}
		finally
		{
			// Camera.main is shared by every test, so the wide aspect is put back even when an
			// assert fails.
			Camera.main.aspect = 16f / 9;
		}
	}

	[Fact]
	public void OldKeyPlaysTheSoundFile()
	{
		// The older key script plays the named file at pitch 1.
		Assert.Contains("sound OldKey plays Sounds/Cow/E4 at pitch 1", Play("scene MenuScene", "click OldKey PlaySoundFile Sounds/Cow/E4"));
	}
}
