/*
 * Checks GameController on its own, without any scene. With song 0 (free play), the next and
 * active tone are the key pressed. With a chosen song, they step through the song's tones and wrap
 * to the first. Songs 1 to 4 each have a lyric and a length for every tone and use only the eight
 * piano keys. The title falls back to a prompt in the set language when no song is chosen.
 */
using System;
using Xunit;

/// <summary>
/// The rules that the scenes rest on, through GameController as the scripts use it.
/// </summary>
public class GameControllerTests
{
	/// <summary>
	/// The eight key names the piano scenes have, C4 up to C5.
	/// </summary>
	private static readonly string[] Keys = { "C4", "D4", "E4", "F4", "G4", "A4", "B4", "C5" };

	[Fact]
	public void NextToneIsTheKeyInFreePlayElseTheSongsToneInOrderAgainAfterTheLast()
	{
		GameController controller = new GameController { ActiveSongID = 0 };
		Assert.Equal("B4", controller.getNextTone("B4"));
		Assert.Equal("B4", controller.getActiveTone("B4"));

		controller.ActiveSongID = 2;
		string[] tones = controller.getSongTone();
		Assert.Equal(tones[0], controller.getActiveTone(""));
		for (int i = 0; i < tones.Length; i++)
		{
			Assert.Equal(tones[i], controller.getNextTone("C5"));
			Assert.Equal(tones[(i + 1) % tones.Length], controller.getActiveTone(""));
		}
		Assert.Equal(0, controller.ActiveTone);

		controller.getNextTone("C5");
		// The song is advanced once and then switched, so the position must be back at the first
		// tone.
		controller.ActiveSongID = 1;
		Assert.Equal(0, controller.ActiveTone);
	}

	[Fact]
	public void EverySongHasOneLyricAndLengthPerToneOnThePianosKeys()
	{
		GameController controller = new GameController();
		for (int id = 1; id <= 4; id++)
		{
			controller.ActiveSongID = id;
			string[] tones = controller.getSongTone();
			Assert.Equal(tones.Length, controller.getSongText().Length);
			Assert.Equal(tones.Length, controller.getToneLength().Length);
			Assert.All(tones, tone => Assert.Contains(tone, Keys));
			Assert.NotEqual(string.Empty, controller.getSongText()[0]);
		}
	}

	[Fact]
	public void TitleIsTheSongsElseAPromptInTheLanguage()
	{
		GameController controller = new GameController { ActiveSongID = 0, Language = "en" };
		Assert.Equal("Choose a song", controller.getSongTitle());
		controller.Language = "id";
		Assert.Equal("Pilih lagu", controller.getSongTitle());
		controller.ActiveSongID = 3;
		Assert.Equal("Burung Kakaktua", controller.getSongTitle());
		controller.Language = "en";
		Assert.Equal("Burung Kakaktua", controller.getSongTitle());
	}
}
