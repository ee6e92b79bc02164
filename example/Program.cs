// The start: lays out the Menu, plays the game by frames and clicks as a player would, and prints
// what the scene shows after each step. Contacts are reported as Unity's 2D physics would, from
// where the objects are.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Prefs that Show reports; SoundVolume is read as a float and the rest as ints, so a key
	/// stored with the other type shows as 0.
	/// </summary>
	static readonly string[] keys = { "Score", "SoundVolume", "Val", "Vol", "Vib", "vib", "canShow", "Coins", "CH", "OneTime",
		"Buy1", "Tutorial", "SaveScore", "SaveTowers" };
	/// <summary>
	/// The value each pref had at the last Show, null when absent, so only keys whose value changed
	/// are printed again.
	/// </summary>
	static readonly Dictionary<string, string> shownPrefs = new Dictionary<string, string> ();
	/// <summary>
	/// Colliders within reach of the ball at the last contact check; a contact message goes out
	/// only on the frame a collider enters this set, and a level load clears it because those
	/// objects are gone.
	/// </summary>
	static readonly HashSet<Collider2D> touching = new HashSet<Collider2D> ();
	/// <summary>
	/// Name of the level laid out since the last Show, which prints it once and clears it.
	/// </summary>
	static string loaded;

	static void Main ()
	{
		Scenes.Menu ();
		Frames (0.1f);
		Show ("Menu opens");
		Click<PlayButton> ("PlayButton", b => b.Sound (), "Sound");
		Click<PlayButton> ("PlayButton", b => b.Vibrate (), "Vibrate");
		Click<PlayButton> ("PlayButton", b => b.Shop (), "Shop");
		Click<Shop> ("Coins", s => s.CH2 (), "CH2");
		Click<Shop> ("Coins", s => s.Buy1 (), "Buy1 with " + PlayerPrefs.GetInt ("Coins") + " coins");
		Click<PlayButton> ("BackButton", b => b.BackButton (), "Back");
		Click<PlayButton> ("PlayButton", b => b.StartGame (), "Play");

		Launch ();
		Show ("Pulled and released the first tower; the tutorial stops time");
		Fly (true);
		Show ("Landed on the next tower");
		Launch ();
		Fly (false);
		Show ("Stopped clicking; the ball died");
		Click<UnityAdsButton> ("ContinueButton", b => b.ShowAnAd (), "Continue");
		Launch ();
		Fly (false);
		Show ("The continued run ended");
		Click<PlayButton> ("BackButton", b => b.BackButton (), "Back");
		Click<PlayButton> ("PlayButton", b => b.Shop (), "Shop");
		Click<Shop> ("Coins", s => s.Buy1 (), "Buy1 with " + PlayerPrefs.GetInt ("Coins") + " coins");
	}

	static void Click<T> (string button, Action<T> handler, string what) where T : Component
	{
		// Throws if no live object has that name, since Find then gives null; the handler is
		// called directly, so a disabled script still answers.
		handler (GameObject.Find (button).GetComponent<T> ());
		Frames (0.1f);
		Show (what);
	}

	static void Frames (float seconds)
	{
		for (float t = 0; t < seconds; t += 0.02f)
			Frame ();
	}

	static void Frame ()
	{
		Engine.Frame (0.02f);
		// Engine.Frame has already dropped the old scene at the end of a frame that asked for a
		// level, so the new layout is built here before the next frame runs.
		if (Application.loadedLevelName != null) {
			loaded = Application.loadedLevelName;
			Scenes.Load (loaded);
			Application.loadedLevelName = null;
			touching.Clear ();
		}
		Contacts ();
	}

	// Holds the mouse on the tower until the spring is fully pulled, then lets go; the knob meets
	// the ball once the spring is back past its starting length.
	static void Launch ()
	{
		if (PlayerControl.isDead)
			return;
		Tower tower = GameObject.FindWithTag ("Tower").GetComponent<Tower> ();
		while (!tower.canShoot)
			Frame ();
		Input.mouseHeld = true;
		// Holds the button until the spring's x scale shrinks to 0.65 or below.
		while (tower.spring.transform.localScale.x > 0.65f)
			Frame ();
		Input.mouseHeld = false;
		// The ball stays kinematic until the launch turns it dynamic; the extra 0.7 s lets the
		// flight get under way.
		while (GameObject.Find ("Player").GetComponent<Rigidbody2D> ().isKinematic)
			Frame ();
		Frames (0.7f);
	}

	// Clicks whenever the sinking ball drops below the flight height, until it lands or, when not
	// landing, for three seconds; then lets it fall until it dies.
	static void Fly (bool land)
	{
		// With land set, runs while the ball flies or time is stopped; otherwise for three
		// seconds' worth of 0.02 steps, counted in loop steps rather than game time; in either
		// case it stops once the ball dies.
		for (float t = 0; !PlayerControl.isDead && (land ? PlayerControl.isFlying || Time.timeScale == 0 : t < 3); t += 0.02f) {
			GameObject ball = GameObject.Find ("Player");
			// The button goes down only on a step after it was up, so each press is a fresh down;
			// it is pressed while time is stopped or while the ball is below y -1 and falling.
			Input.mouseHeld = !Input.mouseHeld && (Time.timeScale == 0
				|| ball.transform.position.y < -1 && ball.GetComponent<Rigidbody2D> ().velocity.y < 0);
			Frame ();
		}
		Input.mouseHeld = false;
		// Without landing, waits with the button up until the ball dies.
		while (!land && !PlayerControl.isDead)
			Frame ();
		Frames (0.6f);
	}

	static void Contacts ()
	{
		GameObject ball = GameObject.Find ("Player");
		if (ball == null)
			return;
		GameObject knob = GameObject.Find ("Galiukas");
		// The knob and Range messages repeat on every frame their condition holds, unlike the
		// set-based contacts below; the knob counts only once the spring is stretched past 1.1 in
		// x.
		if (knob != null && knob.GetComponent<Collider2D> ().enabled && knob.GetComponentInParent<Tower> ().spring.transform.localScale.x > 1.1f)
			ball.SendMessage ("OnTriggerEnter2D", knob.GetComponent<Collider2D> ());
		GameObject range = GameObject.Find ("Range");
		if (range != null && range.GetComponent<Collider2D> ().enabled && ball.transform.position.x >= range.transform.position.x)
			ball.SendMessage ("OnTriggerEnter2D", range.GetComponent<Collider2D> ());
		foreach (Collider2D other in UnityEngine.Object.FindObjectsOfType<Collider2D> ()) {
			Vector3 gap = other.transform.position - ball.transform.position;
			// Only objects with a Rigidbody2D count, within 0.5 units of the ball, compared as
			// squared distance against 0.25 with z ignored.
			bool near = other.gameObject.GetComponent<Rigidbody2D> () != null && gap.x * gap.x + gap.y * gap.y < 0.5f * 0.5f;
			if (!near)
				touching.Remove (other);
			else if (touching.Add (other)) {
				// As in Unity, a contact where either collider is a trigger is a trigger, else a
				// collision.
				if (other.isTrigger || ball.GetComponent<Collider2D> ().isTrigger)
					ball.SendMessage ("OnTriggerEnter2D", other);
				else
					ball.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
			}
		}
	}

	static void Show (string what)
	{
		Console.WriteLine ("> " + what);
		if (loaded != null)
			Console.WriteLine ("  level loaded: " + loaded);
		// Cleared after printing so each load is reported once.
		loaded = null;
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text> ())
			Console.WriteLine ("  " + text.name + ": \"" + text.text + "\"");
		foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image> ())
			Console.WriteLine ("  " + image.name + " colour: " + image.color);
		foreach (string key in keys) {
			// Missing keys give null, so a deleted pref prints with nothing after the equals sign.
			string value = !PlayerPrefs.HasKey (key) ? null : key == "SoundVolume" ? PlayerPrefs.GetFloat (key).ToString () : PlayerPrefs.GetInt (key).ToString ();
			if (value != (shownPrefs.ContainsKey (key) ? shownPrefs [key] : null))
				Console.WriteLine ("  pref " + key + " = " + value);
			shownPrefs [key] = value;
		}
	}
}
