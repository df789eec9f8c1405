using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using GoogleMobileAds.Api;

/// <summary>
/// Every scene has its own controller object, so what has to outlive a scene load (the song and its
/// tone, the language, the instrument, the piano type and the ads) is kept in static fields.
/// </summary>
public class GameController : MonoBehaviour
{
	private const string AdUnitId = "ca-app-pub-0000000000000000/0000000000";

	/// <summary>
	/// One song: each line gives its lyric, its tones and their lengths in half-second beats; the
	/// lyric goes with the line's first tone and the other tones get string.Empty.
	/// </summary>
	private class Song
	{
		public string Title;
		public string[] Tones;
		public string[] Texts;
		public float[] Lengths;

		public Song(string title, params string[] lines)
		{
			List<string> tones = new List<string>();
			List<string> texts = new List<string>();
			List<float> lengths = new List<float>();

			for (int i = 0; i < lines.Length; i += 3)
			{
				string[] lineTones = lines[i + 1].Split(' ');
				for (int j = 0; j < lineTones.Length; j++)
				{
					tones.Add(lineTones[j]);
					texts.Add(j == 0 ? lines[i] : string.Empty);
				}
				foreach (string length in lines[i + 2].Split(' '))
				{
					lengths.Add(float.Parse(length, CultureInfo.InvariantCulture));
				}
			}

			Title = title;
			Tones = tones.ToArray();
			Texts = texts.ToArray();
			Lengths = lengths.ToArray();
		}
	}

	// Song IDs start from 1: the English songs of PlaylistScene, then the Indonesian ones of
	// Playlist2Scene.
	private static readonly Song[] songs =
	{
		new Song("Twinkle Twinkle Little Star",
			"Twinkle, twinkle, little star,", "C4 C4 G4 G4 A4 A4 G4", "1 1 1 1 1 1 2",
			"How I wonder what you are.", "F4 F4 E4 E4 D4 D4 C4", "1 1 1 1 1 1 2",
			"Up above the world so high,", "G4 G4 F4 F4 E4 E4 D4", "1 1 1 1 1 1 2",
			"Like a diamond in the sky.", "G4 G4 F4 F4 E4 E4 D4", "1 1 1 1 1 1 2",
			"Twinkle, twinkle, little star,", "C4 C4 G4 G4 A4 A4 G4", "1 1 1 1 1 1 2",
			"How I wonder what you are.", "F4 F4 E4 E4 D4 D4 C4", "1 1 1 1 1 1 2"),
		new Song("Mary Had a Little Lamb",
			"Mary had a little lamb,", "E4 D4 C4 D4 E4 E4 E4", "1 1 1 1 1 1 2",
			"little lamb,", "D4 D4 D4", "1 1 2",
			"little lamb.", "E4 G4 G4", "1 1 2",
			"Mary had a little lamb,", "E4 D4 C4 D4 E4 E4 E4", "1 1 1 1 1 1 1",
			"its fleece was white as snow.", "E4 D4 D4 E4 D4 C4", "1 1 1 1 1 4"),
		new Song("Burung Kakaktua",
			"Burung kakaktua", "C4 E4 G4 G4 G4 E4", "1 1 1 1 1 2",
			"hinggap di jendela,", "F4 G4 A4 A4 A4 F4", "1 1 1 1 1 2",
			"nenek sudah tua,", "E4 F4 G4 G4 G4 E4", "1 1 1 1 1 2",
			"giginya tinggal dua.", "D4 E4 F4 E4 D4 C4 C4", "1 1 1 1 1 1 2"),
		new Song("Gundul-Gundul Pacul",
			"Gundul gundul pacul, cul,", "C4 E4 C4 E4 F4 G4 G4", "1 1 1 1 1 1 2",
			"gembelengan.", "B4 C5 B4 G4", "1 1 1 3",
			"Nyunggi nyunggi wakul, kul,", "C4 E4 C4 E4 F4 G4 G4", "1 1 1 1 1 1 2",
			"gembelengan.", "B4 C5 B4 G4", "1 1 1 3",
			"Wakul ngglimpang,", "C5 C5 B4 G4", "1 1 1 1",
			"segane dadi sak latar.", "A4 G4 F4 E4 F4 E4 D4 C4", "1 1 1 1 1 1 1 3")
	};

	private static int intActiveSongID;
	private static int intActiveTone;
	private static string strLanguage = "en";
	private static string strInstrument = "Piano";
	private static string strPianoType = "Piano";
	private static int intAdsCounter;
	private static bool isInterstitialCreated;
	private static BannerView bannerView;
	private static InterstitialAd interstitial;

	private int intAnimCount;

	public bool IsAutoPlay { get; set; }
	public bool IsPaused { get; set; }
	public bool IsMessageRunning { get; set; }

	public string Language
	{
		set{strLanguage = value;}
		get{return strLanguage;}
	}

	public string Instrument
	{
		set{strInstrument = value;}
		get{return strInstrument;}
	}

	public string PianoType
	{
		set{strPianoType = value;}
		get{return strPianoType;}
	}

	/// <summary>
	/// 0 is no song; choosing a song or clearing it starts from the song's first tone.
	/// </summary>
	public int ActiveSongID
	{
		set
		{
			intActiveSongID = value;
			intActiveTone = 0;
		}
		get{return intActiveSongID;}
	}

	public int ActiveTone
	{
		set{intActiveTone = value;}
		get{return intActiveTone;}
	}

	public int AdsCounter
	{
		set{intAdsCounter = value;}
		get{return intAdsCounter;}
	}

	public bool IsInterstitialCreated
	{
		set{isInterstitialCreated = value;}
		get{return isInterstitialCreated;}
	}

	public string getSongTitle()
	{
		if (intActiveSongID != 0)
		{
			return songs[intActiveSongID - 1].Title;
		}
		else if (strLanguage == "id")
		{
			return "Pilih lagu";
		}
		else
		{
			return "Choose a song";
		}
	}

	public string[] getSongTone()
	{
		return songs[intActiveSongID - 1].Tones;
	}

	public string[] getSongText()
	{
		return songs[intActiveSongID - 1].Texts;
	}

	public float[] getToneLength()
	{
		return songs[intActiveSongID - 1].Lengths;
	}

	/// <summary>
	/// With no song a key plays its own tone; with a song every key plays the song's next tone, and
	/// after the last one the song starts again.
	/// </summary>
	public string getNextTone(string tone)
	{
		if (intActiveSongID == 0)
		{
			return tone;
		}

		string[] arrTones = getSongTone();
		string strNextTone = arrTones[intActiveTone];
		intActiveTone = (intActiveTone + 1) % arrTones.Length;
		return strNextTone;
	}

	/// <summary>
	/// The key to circle: the song's tone at ActiveTone, or with no song the tone passed in.
	/// </summary>
	public string getActiveTone(string tone)
	{
		if (intActiveSongID == 0)
		{
			return tone;
		}

		return getSongTone()[intActiveTone];
	}

	public void addAnimCount()
	{
		intAnimCount++;
	}

	public int getAnimCount()
	{
		return intAnimCount;
	}

	public void resetAnimCount()
	{
		intAnimCount = 0;
	}

	public Sprite LoadSprite(string path)
	{
		return (Sprite)Resources.Load(path, typeof(Sprite));
	}

	/// <summary>
	/// The banner is made and loaded once, then shown on every call.
	/// </summary>
	public void ShowBannerView()
	{
		if (bannerView == null)
		{
			bannerView = new BannerView(AdUnitId, AdSize.Banner, AdPosition.Bottom);
			bannerView.LoadAd(new AdRequest());
		}
		bannerView.Show();
	}

	public void HideBannerView()
	{
		if (bannerView != null)
		{
			bannerView.Hide();
		}
	}

	public void LoadInterstitialView()
	{
		interstitial = new InterstitialAd(AdUnitId);
		interstitial.LoadAd(new AdRequest());
	}

	public bool IsInterstitialLoaded()
	{
		return interstitial != null && interstitial.IsLoaded();
	}

	public void ShowInterstitialView()
	{
		interstitial.Show();
		isInterstitialCreated = true;
	}
}
