/*
 * Drives the game scene in fixed 0.02 s frames and checks the spring launch, clicks in flight,
 * landings, score and coin pay, deaths, power-ups, obstacle spawning, difficulty, the tutorial and
 * continuing a run. Each test starts from the reset engine, loads the scene, then alternates input
 * or placement with frames before asserting. Contacts come from helpers that send the ball's
 * collision and trigger messages directly, so a test chooses exactly when a hit happens. Objects
 * are looked up by name or tag on every access, so lookups see whatever was created or destroyed
 * in between.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : SceneTest
{
	static GameObject Ball { get { return GameObject.Find ("Player"); } }
	static Rigidbody2D Body { get { return Ball.GetComponent<Rigidbody2D> (); } }
	static Transform Camera { get { return Find<Transform> ("MainCamera"); } }
	static Tower Tower { get { return GameObject.FindWithTag ("Tower").GetComponent<Tower> (); } }
	static string CoinText2 { get { return Find<Text> ("CoinText2").text; } }

	// A run after the tutorial, started by its first frame.
	static void Started ()
	{
		// A zero "Tutorial" value skips the tutorial; the tutorial test shows that without the key
		// the tutorial runs.
		PlayerPrefs.SetInt ("Tutorial", 0);
		Scenes.GamePlay ();
		Frame ();
	}

	// Holds the mouse on the tower for the given time and lets go; the knob meets the ball once the
	// spring is back past its starting length.
	static void Launch (float hold)
	{
		Input.mouseHeld = true;
		// With a hold of 0 no frames run, so Launch(0) releases a spring the caller has already
		// pulled.
		Frames (hold);
		Input.mouseHeld = false;
		// About five frames let the spring swing back; the check that it passed 1.1 comes before
		// the knob touches the ball, which is what launches it.
		Frames (0.1f);
		Assert.True (Tower.spring.transform.localScale.x > 1.1f);
		Touch ("Galiukas");
	}

	static void Touch (string name)
	{
		Ball.SendMessage ("OnTriggerEnter2D", Find<Collider2D> (name));
	}

	static void Hit (GameObject other)
	{
		Ball.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = other });
	}

	static GameObject Spawn (string name)
	{
		ObstaclesGenerator generator = Find<ObstaclesGenerator> ("_GM");
		// Clones the first prefab, obstacles before power-ups, whose name or tag matches; First
		// throws when none matches.
		return Object.Instantiate (generator.obstacles.Concat (generator.powerUps).First (o => o.name == name || o.tag == name));
	}

	// Scrolls the camera until the tower is 9.5 behind it, keeping the ball on screen.
	static void NextTower ()
	{
		Camera.position = new Vector3 (Tower.transform.position.x + 9.6f, 0, -10);
		Ball.transform.position = new Vector3 (Camera.position.x, 0, 0);
		// Zeroing the velocity keeps the ball in place while two frames let the scene respond to
		// the scroll.
		Body.velocity = new Vector2 (0, 0);
		Frames (0.04f);
	}

	static GameObject[] Obstacles ()
	{
		// Results keep the order they are returned in; tests that Skip an earlier batch or take
		// Last count on newer objects coming last.
		return Object.FindObjectsOfType<Collider2D> ().Select (c => c.gameObject)
			.Where (o => o.tag == "DeathBall" || o.tag == "OrangeObstacle" || o.name.StartsWith ("PowerUp")).ToArray ();
	}

	[Fact]
	public void SpringLaunchesTheBallByHowFarItWasPulled ()
	{
		Started ();
		Input.mouseHeld = true;
		Frames (0.3f);
		// Strength is linear in the squash: scale 1.1 gives 0, and each 0.45 below that adds 1.
		Assert.Equal ((1.1f - Tower.spring.transform.localScale.x) / 0.45f, Tower.shootStrength, 5);
		Frames (0.5f);
		// The pull stops near 0.64 however long it is held, so strength tops out near (1.1 - 0.64)
		// / 0.45 ≈ 1.02.
		Assert.InRange (Tower.spring.transform.localScale.x, 0.63f, 0.65f);
		float strength = Tower.shootStrength;
		Launch (0);
		Assert.False (Body.isKinematic);
		// The launch acts like forces of 300 and 250 times strength over one 0.02 s step, which is
		// about 6.13 across and 5.11 up at full pull.
		Assert.Equal (300 * strength * 0.02f, Body.velocity.x, 4);
		Assert.Equal (250 * strength * 0.02f, Body.velocity.y, 4);
		Assert.False (Find<Collider2D> ("Galiukas").enabled);
		Assert.False (PlayerControl.isFlying);
		Frames (0.22f);
		Assert.True (PlayerControl.isFlying);
	}

	[Fact]
	public void TinyPullStillLaunchesWithTheLeastForce ()
	{
		Started ();
		Launch (0.02f);
		// A 0.02 s hold still uses the floor forces of 200 and 150, giving 4 across and 3 up.
		Assert.Equal (200 * 0.02f, Body.velocity.x, 4);
		Assert.Equal (150 * 0.02f, Body.velocity.y, 4);
	}

	[Fact]
	public void ReleasingALaterTowerArmsItsOwnKnobWhileTheFirstStillStands ()
	{
		Started ();
		Launch (1);
		Find<TowersGenerator> ("_GM").Generate ();
		Frame ();
		// Last takes the newest tower; the test arms it by hand, and releasing must enable that
		// tower's knob collider.
		Tower later = Object.FindObjectsOfType<Tower> ().Last ();
		later.canShoot = true;
		Input.mouseHeld = true;
		Frames (0.5f);
		Input.mouseHeld = false;
		Frame ();
		Assert.True (later.galiukas.GetComponent<Collider2D> ().enabled);
	}

	[Fact]
	public void EachClickInFlightLiftsTheBall ()
	{
		Started ();
		Launch (1);
		Frames (0.22f);
		Body.velocity = new Vector2 (1.5f, -3);
		Press ();
		// A click adds 20 × 0.02 = 0.4 across and replaces the fall with 200 × 0.02 = 4 up, less
		// one gravity step of 0.196, giving 3.804 whatever the earlier -3 was.
		Assert.Equal (1.5f + 20 * 0.02f, Body.velocity.x, 4);
		Assert.Equal (200 * 0.02f - 9.81f * 0.02f, Body.velocity.y, 4);
		Assert.Equal ("jump", Ball.GetComponent<AudioSource> ().lastPlayed.name);
	}

	[Fact]
	public void StalledBallGetsAnExtraPushAndSpeedStaysUnderMax ()
	{
		Started ();
		Launch (1);
		Frames (0.22f);
		Body.velocity = new Vector2 (0.5f, 0);
		Press ();
		// At this low speed the push across is 70 instead of 20: 0.5 + 1.4 = 1.9.
		Assert.Equal (0.5f + 70 * 0.02f, Body.velocity.x, 4);
		Frame ();
		Press ();
		// Another click from 1.9 would reach 2.3 uncapped, but the speed across is held at exactly
		// 2.
		Assert.Equal (2, Body.velocity.x);
	}

	[Fact]
	public void ReachingTheNextTowersRangeLandsTheBallThere ()
	{
		Started ();
		Launch (1);
		NextTower ();
		Touch ("Range");
		Assert.False (PlayerControl.isFlying);
		Assert.True (Body.isKinematic);
		// Landing makes the ball kinematic and switches the range trigger off, so the same range
		// cannot land it twice.
		Assert.False (Find<Collider2D> ("Range").enabled);
		Frames (0.45f);
		Assert.False (Tower.canShoot);
		Frames (0.35f);
		// Shooting comes back between 0.45 s and 0.8 s after landing, by which time the ball sits
		// at BallPlace height.
		Assert.True (Tower.canShoot);
		Assert.Equal (Find<Transform> ("BallPlace").position.y, Ball.transform.position.y, 0.01f);
		Assert.False (Find<Animator> ("Range").enabled);
		Assert.InRange (Find<SpriteRenderer> ("Range").color.a, 0, 0.5f);
	}

	[Fact]
	public void ScoreCountsTheDistanceAndLandingsPayCoinsIntoTheShop ()
	{
		PlayerPrefs.SetInt ("Coins", 100);
		Started ();
		// Moving 4.5 shows " 4", which is the whole distance with a leading space.
		Ball.transform.position += new Vector3 (4.5f, 0, 0);
		Frame ();
		Assert.Equal (" 4", Find<Text> ("ScoreText").text);
		NextTower ();
		Touch ("Range");
		Frame ();
		// The text shows this run's coins, while the saved total goes from 100 to 110.
		Assert.Equal (" 10", Find<Text> ("CoinsText").text);
		Assert.Equal (110, PlayerPrefs.GetInt ("Coins"));
	}

	[Fact]
	public void StreakRaisesThePayAndAMissedTowerResetsIt ()
	{
		Started ();
		var shown = new List<string> ();
		for (int i = 0; i < 7; i++) {
			NextTower ();
			// The pay label is read before each landing and must equal the coins that landing
			// adds.
			shown.Add (CoinText2);
			int coins = Score.coins;
			Touch ("Range");
			Assert.Equal (int.Parse (shown [i]), Score.coins - coins);
			Frames (0.6f);
		}
		// Pay stays at 10 for two landings, then rises by 5 per landing up to 30; the seven
		// payments sum to the 140 that is saved.
		Assert.Equal (new [] { "10", "10", "15", "20", "25", "30", "30" }, shown);
		Assert.Equal (140, PlayerPrefs.GetInt ("Coins"));
		NextTower ();
		// Two scrolls pass one tower without landing, and the next landing's label is back to 10.
		NextTower ();
		Touch ("Range");
		Assert.Equal ("10", CoinText2);
	}

	[Fact]
	public void FallingBallDiesAndItsScoreIsSavedAsTheBest ()
	{
		Started ();
		Launch (1);
		Frames (3);
		Assert.True (PlayerControl.isDead);
		Assert.Null (Ball);
		Assert.True (GameObject.Find ("DeathBall").transform.position.y < -3.75f);
		// A short flight with no towers reached saves a small score, and with no earlier best it
		// also becomes the best.
		Assert.InRange (PlayerPrefs.GetInt ("SaveScore"), 1, 10);
		Assert.Equal (0, PlayerPrefs.GetInt ("SaveTowers"));
		Assert.Equal (PlayerPrefs.GetInt ("SaveScore"), PlayerPrefs.GetInt ("Score"));
	}

	[Theory]
	[InlineData ("Tower")]
	[InlineData ("DeathBall")]
	[InlineData ("above")]
	[InlineData ("below")]
	[InlineData ("camera")]
	public void EachCauseOfDeathKillsTheBall (string cause)
	{
		Started ();
		if (cause == "Tower")
			Hit (Tower.gameObject);
		if (cause == "DeathBall")
			Hit (Spawn ("DeathBall"));
		if (cause == "above" || cause == "below")
			Ball.transform.position = new Vector3 (-3, cause == "above" ? 3.8f : -3.8f, 0);
		if (cause == "camera")
			Camera.position = new Vector3 (3.3f, 0, -10);
		Frame ();
		Assert.True (PlayerControl.isDead);
	}

	[Fact]
	public void GhostMakesTheBallSeeThroughUntilItsTimeEnds ()
	{
		Started ();
		// Stopping the camera keeps the ball and spawned pickups in view during the long waits.
		Camera.GetComponent<CameraMove> ().speed = 0;
		Spawn ("PowerUp_1");
		Touch ("PowerUp_1");
		Frame ();
		Assert.Null (GameObject.Find ("PowerUp_1"));
		Assert.Equal ("ghost", Ball.GetComponent<AudioSource> ().lastPlayed.name);
		Assert.True (Ball.GetComponent<Collider2D> ().isTrigger);
		Assert.Equal (0.3f, Ball.GetComponent<SpriteRenderer> ().color.a);
		Frames (5.7f);
		// About 5.7 s in, the ball blinks between 0.2 and 0.8 alpha; by about 10 s it is solid
		// again.
		Assert.Contains (Ball.GetComponent<SpriteRenderer> ().color.a, new [] { 0.2f, 0.8f });
		Frames (4.3f);
		Assert.False (Ball.GetComponent<Collider2D> ().isTrigger);
		Assert.Equal (1, Ball.GetComponent<SpriteRenderer> ().color.a);
	}

	[Fact]
	public void BigBallMakesOrangeObstaclesLightUntilItShrinks ()
	{
		Started ();
		Camera.GetComponent<CameraMove> ().speed = 0;
		GameObject orange = Spawn ("OrangeObstacle");
		Hit (orange);
		// At normal size an orange obstacle is hit as mass 100; once the ball has grown to scale 1
		// a hit makes it mass 1, and the ball shrinks back to 0.7 after 8 s.
		Assert.Equal (100, orange.GetComponent<Rigidbody2D> ().mass);
		Spawn ("PowerUp_2");
		Touch ("PowerUp_2");
		Frames (0.3f);
		Assert.Equal (1, Ball.transform.localScale.x, 3);
		Hit (orange);
		Assert.Equal (1, orange.GetComponent<Rigidbody2D> ().mass);
		Frames (8);
		Assert.Equal (0.7f, Ball.transform.localScale.x, 3);
	}

	[Fact]
	public void ShieldSavesTheBallFromADeathBallUntilItsTimeEnds ()
	{
		Started ();
		Camera.GetComponent<CameraMove> ().speed = 0;
		Assert.Null (GameObject.Find ("Shield"));
		Spawn ("PowerUp_3");
		Touch ("PowerUp_3");
		Assert.True (GameObject.Find ("Shield").activeSelf);
		Hit (Spawn ("DeathBall"));
		Frame ();
		Assert.False (PlayerControl.isDead);
		Frames (8);
		Assert.Null (GameObject.Find ("Shield"));
		Hit (Spawn ("DeathBall"));
		// Once the shield expires after 8 s, a death ball kills at once, without a frame.
		Assert.True (PlayerControl.isDead);
	}

	[Fact]
	public void ObstaclesFollowEachNewTowerAndTheCameraScrolls ()
	{
		Started ();
		Frames (0.12f);
		GameObject[] batch = Obstacles ();
		// The first batch has 3 to 5 pieces between x 0 and 20, the first at height 3, and kinds 1
		// to 4 taken from the digits after the eighth character of each name.
		Assert.InRange (batch.Length, 3, 5);
		Assert.Equal (3, batch [0].transform.position.y);
		Assert.All (batch, o => Assert.InRange (o.transform.position.x, 0, 20));
		Assert.All (batch, o => Assert.InRange (int.Parse (o.name.Substring (8)), 1, 4));
		float x = Camera.position.x;
		Frame ();
		// The camera scrolls 0.02 per frame, which is 1 unit per second.
		Assert.Equal (x + 0.02f, Camera.position.x, 4);

		NextTower ();
		Assert.Equal (9, Tower.transform.position.x);
		Assert.InRange (Tower.transform.position.y, -3, -1.5f);
		// The next tower stands at x 9, and no new obstacles appear until a few frames have run.
		Assert.Equal (batch.Length, Obstacles ().Length);
		Frames (0.1f);
		GameObject[] next = Obstacles ().Skip (batch.Length).ToArray ();
		Assert.NotEmpty (next);
		Assert.All (next, o => Assert.InRange (o.transform.position.x, 12, 30));
		// Later batches lie between x 12 and 30 and may use kinds up to 7.
		Assert.All (next, o => Assert.InRange (int.Parse (o.name.Substring (8)), 1, 7));

		for (int i = 0; i < 2; i++) {
			Find<ObstaclesGenerator> ("_GM").GenerateObstacles ();
			Frames (0.12f);
		}
		int firstPowerUp = Obstacles ().ToList ().FindIndex (o => o.name.StartsWith ("PowerUp"));
		// After two more forced batches the first power-up is at index 10 or 11 in creation order.
		Assert.InRange (firstPowerUp, 10, 11);
	}

	[Theory]
	[InlineData (0, 95, 4)]
	[InlineData (1, 29, 6)]
	[InlineData (1, 30, 9)]
	[InlineData (1, 60, 12)]
	[InlineData (1, 90, 15)]
	public void ContinuedRunStartsHarderByTheBestScore (int canShow, int best, int kinds)
	{
		// The stored best counts only on a continued run: with canShow 0 even a best of 95 leaves
		// 4 kinds, while with canShow 1 there are 6 kinds below 30 and 9, 12 and 15 from 30, 60
		// and 90.
		PlayerPrefs.SetInt ("canShow", canShow);
		PlayerPrefs.SetInt ("Score", best);
		Started ();
		Assert.Equal (kinds, typeof (ObstaclesGenerator).GetField ("obstaclesDifficulty", System.Reflection.BindingFlags.NonPublic
			| System.Reflection.BindingFlags.Instance).GetValue (Find<ObstaclesGenerator> ("_GM")));
	}

	[Fact]
	public void TutorialWalksThroughPullFlyAndStopsTimeUntilTheFirstTap ()
	{
		Scenes.GamePlay ();
		Frame ();
		Assert.NotNull (GameObject.Find ("TutText1"));
		// Pressing hides the first hint, and the launch hides the second.
		Input.mouseHeld = true;
		Frame ();
		Assert.Null (GameObject.Find ("TutText1"));
		Assert.NotNull (GameObject.Find ("TutText2"));
		Launch (0.5f);
		Assert.Null (GameObject.Find ("TutText2"));
		Frames (0.6f);
		// In flight, time stops under the third hint until a click resumes it and records the
		// tutorial as done.
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (GameObject.Find ("TutText3"));
		Press ();
		Assert.Equal (1, Time.timeScale);
		Assert.Null (GameObject.Find ("TutText3"));
		Assert.True (PlayerPrefs.HasKey ("Tutorial"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Tutorial"));
	}

	[Fact]
	public void ContinueAfterDeathRestartsFromTheSavedRunOnce ()
	{
		Started ();
		PlayerPrefs.SetInt ("SaveScore", 40);
		PlayerPrefs.SetInt ("SaveTowers", 3);
		Find<UnityAdsButton> ("ContinueButton").ShowAnAd ();
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Assert.Equal (1, PlayerPrefs.GetInt ("canShow"));
		Frame ();
		// ShowAnAd only records the level and canShow, so the test builds the scene itself.
		Scenes.GamePlay ();
		UnityAdsButton button = Find<UnityAdsButton> ("ContinueButton");
		Frame ();
		// The new run resumes at the saved 40 points and 3 towers, and the continue controls are
		// gone.
		Assert.Equal (" 40", Find<Text> ("ScoreText").text);
		Assert.Equal (3, Score.reachedTowers);
		Assert.Null (GameObject.Find ("ContinueButton"));
		Assert.Null (GameObject.Find ("ContinueImage"));
		// The reference was kept before the frame removed the button; two ShowAnAd calls leave
		// exactly one ad shown.
		button.ShowAnAd ();
		Assert.Equal (1, UnityEngine.Advertisements.Advertisement.shown);
	}

	[Theory]
	[InlineData (1, "character 1")]
	[InlineData (10, "character 10")]
	[InlineData (11, "ball")]
	public void ChosenCharacterDressesTheBall (int character, string sprite)
	{
		PlayerPrefs.SetInt ("CH", character);
		Started ();
		// Characters 1 and 10 get their own sprites, and 11 keeps the plain "ball" sprite.
		Assert.Equal (sprite, Ball.GetComponent<SpriteRenderer> ().sprite.name);
	}
}
