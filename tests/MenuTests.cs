/*
 * Loads the menu with a stored best of 42 and checks the high-score text, the saved sound
 * settings, scene switches and their canShow and ad effects, the mute and vibrate toggles, and
 * button press feedback. Each test gets a reset engine first, then the constructor's scene and one
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	public MenuTests ()
	{
		PlayerPrefs.SetInt ("Score", 42);
		Scenes.Menu ();
		Frame ();
	}

	static PlayButton Menu { get { return Find<PlayButton> ("PlayButton"); } }

	[Fact]
	public void MenuShowsTheBestScoreAndMirrorsTheVolume ()
	{
		Assert.Equal ("HIGHSCORE: 42", Find<Text> ("HighScoreText").text);
		AudioListener.volume = 0.25f;
		Frame ();
		// The menu copies the listener volume into prefs every frame, not only when a button is
		// pressed.
		Assert.Equal (0.25f, PlayerPrefs.GetFloat ("SoundVolume"));
	}

	[Fact]
	public void PlayStoresTheVolumeAndLoadsTheGame ()
	{
		AudioListener.volume = 0;
		Frame ();
		Menu.StartGame ();
		// The default of 1 shows that 0 was actually written rather than missing.
		Assert.Equal (0, PlayerPrefs.GetFloat ("SoundVolume", 1));
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Frame ();
		Assert.Null (GameObject.Find ("PlayButton"));
	}

	[Fact]
	public void NavigationButtonsLoadTheirLevels ()
	{
		Menu.OpenOptions ();
		Assert.Equal ("Options", Application.loadedLevelName);
		PlayerPrefs.SetInt ("canShow", 1);
		Menu.Shop ();
		Assert.Equal ("Shop", Application.loadedLevelName);
		// Shop and both Back buttons clear canShow.
		Assert.Equal (0, PlayerPrefs.GetInt ("canShow"));
		Menu.Info ();
		Assert.Equal ("Info", Application.loadedLevelName);
		Menu.ShopAds ();
		Assert.Equal ("Shop", Application.loadedLevelName);
		PlayerPrefs.SetInt ("canShow", 1);
		Menu.BackButton ();
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("canShow"));
		PlayerPrefs.SetInt ("canShow", 1);
		Menu.BackButtonAds ();
		Assert.Equal (0, PlayerPrefs.GetInt ("canShow"));
		// Three of the calls above showed an ad.
		Assert.Equal (3, AdBuddizBinding.adsShown);
		Menu.Exit ();
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void SoundTogglesMuteAndTheButtonsLook ()
	{
		Menu.Sound ();
		Assert.Equal (0, AudioListener.volume);
		// Muting sets Vol to 1 and paints the button black; unmuting reverses both, and Val ends
		// at 2 after the two toggles.
		Assert.Equal (1, PlayerPrefs.GetInt ("Vol"));
		Assert.Equal (Color.black, Find<Image> ("SoundButton").color);
		Menu.Sound ();
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (0, PlayerPrefs.GetInt ("Vol"));
		Assert.Equal (Color.white, Find<Image> ("SoundButton").color);
		Assert.Equal (2, PlayerPrefs.GetInt ("Val"));
	}

	[Fact]
	public void VibrateTogglesAndPaintsItsButton ()
	{
		Menu.Vibrate ();
		Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("vib"));
		Assert.Equal (Color.black, Find<Image> ("VibrateButton").color);
		Menu.Vibrate ();
		Frame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("vib"));
		Assert.Equal (Color.white, Find<Image> ("VibrateButton").color);
		// Vibrate follows the same pattern with vib, and Vib reaches 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("Vib"));
	}

	[Fact]
	public void ButtonGrowsWhilePressedAndPlaysItsClip ()
	{
		Find<Resize> ("OptionsButton").ResU ();
		Find<Resize> ("OptionsButton").ResU ();
		// Two ResU calls still give 1.2, so each call sets the size rather than adding to it.
		Assert.Equal (1.2f, Find<Transform> ("OptionsButton").localScale.x, 5);
		Find<Resize> ("OptionsButton").ResD ();
		Assert.Equal (1, Find<Transform> ("OptionsButton").localScale.x);
		Find<SoundPlayer> ("OptionsButton").PlaySound ();
		Assert.Equal ("click", Find<AudioSource> ("OptionsButton").lastPlayed.name);
	}

	[Fact]
	public void AdNetworkStartsWithTheKeyAndCachedAds ()
	{
		Assert.Equal ("YOUR_ADBUDDIZ_PUBLISHER_KEY", AdBuddizBinding.publisherKey);
		Assert.True (AdBuddizBinding.adsCached);
	}
}
