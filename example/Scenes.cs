// The host's part of the scenes, which are not written here: each layout holds just the objects
// that the scripts look up by name or tag or hold in their fields, with their inspector values.
// Clips and sprites are blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Names other than these three lay out nothing.
	/// </summary>
	public static void Load (string level)
	{
		if (level == "Menu")
			Menu ();
		if (level == "Shop")
			Shop ();
		if (level == "GamePlay")
			GamePlay ();
	}

	public static void Menu ()
	{
		Add<Text> ("HighScoreText");
		Add<PlayButton> ("PlayButton");
		// The sound button carries both the CChange script and the Image whose colour it flips;
		// the Image starts white.
		Add<CChange> ("SoundButton").gameObject.AddComponent<Image> ();
		GameObject vibrate = Add<Button> ("VibrateButton").gameObject;
		vibrate.AddComponent<Image> ();
		vibrate.AddComponent<Vibratebutton> ();
		GameObject options = Add<Button> ("OptionsButton").gameObject;
		options.AddComponent<Resize> ();
		// Only the options button gets a clip of its own.
		options.AddComponent<AudioSource> ().clip = new AudioClip { name = "click" };
		options.AddComponent<SoundPlayer> ();
		Add<TapForTapManager> ("AdManager");
	}

	public static void Shop ()
	{
		// The balance text named Coins also holds the Shop script and its AudioSource, so Program
		// reaches Shop through the Coins object.
		GameObject balance = Add<Text> ("Coins").gameObject;
		balance.AddComponent<AudioSource> ();
		Shop shop = balance.AddComponent<Shop> ();
		shop.cash = new AudioClip { name = "cash" };
		shop.buy = new AudioClip { name = "buy" };
		WhoIsPicked picked = Add<WhoIsPicked> ("WhoIsPicked");
		for (int i = 1; i <= 10; i++)
			typeof (WhoIsPicked).GetField ("buy" + i).SetValue (picked, Child (picked.gameObject, "CH" + i, 0, 0).AddComponent<Image> ());
		BackButton ();
	}

	public static void GamePlay ()
	{
		GameObject camera = Add<Camera> ("MainCamera").gameObject;
		// With the stub camera's 16:9 aspect, size 3.75 shows 7.5 units high and about 13.3 wide,
		// so from x 0 the view spans about -6.67 to 6.67.
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.GetComponent<Camera> ().orthographicSize = 3.75f;
		camera.AddComponent<CameraMove> ().speed = 1;

		// The tutorial texts are built in the scene and then pulled out by Engine.Prefab, so Find
		// and Show don't see them; towers keep only a reference to the canvas.
		var tutorial = new GameObject ("TutorialCanvas");
		for (int i = 1; i <= 3; i++)
			Child (tutorial, "TutText" + i, 0, 0).AddComponent<Text> ().text = "tutorial " + i;
		Engine.Prefab (tutorial);
		// The first tower stands at (-3, -2), which puts its Range at (-3.5, -1), its knob at (-3,
		// -1.7) and BallPlace at (-3, -1.2).
		Tower ("FirstTower", -3, -2, tutorial);
		// The ball starts inside the first tower's Range, which is not there to be reached.
		GameObject.Find ("Range").GetComponent<Collider2D> ().enabled = false;

		GameObject player = Add<SpriteRenderer> ("Player").gameObject;
		// The ball starts at BallPlace, (-3, -1.2), and kinematic, so the engine's gravity leaves
		// it alone until launch.
		player.transform.position = GameObject.Find ("BallPlace").transform.position;
		player.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
		player.GetComponent<SpriteRenderer> ().sprite = new Sprite { name = "ball" };
		player.AddComponent<Rigidbody2D> ().isKinematic = true;
		player.AddComponent<Collider2D> ();
		player.AddComponent<AudioSource> ();
		PlayerControl control = player.AddComponent<PlayerControl> ();
		control.force = new Vector2 (300, 250);
		control.flyForce = new Vector2 (20, 200);
		control.max = 2;
		control.ghostModeTime = 10;
		control.bigModeTime = 8;
		control.shieldModeTime = 8;
		// Laid out, then taken out of the scene; it remains only as the copy source PlayerControl
		// holds.
		control.deathBall = Engine.Prefab (Add<SpriteRenderer> ("DeathBall").gameObject);
		control.jumpad = new AudioClip { name = "jump" };
		control.ghostmodesound = new AudioClip { name = "ghost" };
		control.BigModeSound = new AudioClip { name = "big" };
		control.ShieldModeSound = new AudioClip { name = "shield" };
		player.AddComponent<StartingHand> ().CH = Enumerable.Range (1, 10).Select (i => new Sprite { name = "character " + i }).ToArray ();
		Child (player, "Shield", 0, 0);

		GameObject gm = Add<Score> ("_GM").gameObject;
		ObstaclesGenerator obstacles = gm.AddComponent<ObstaclesGenerator> ();
		// Of the 15 obstacles every third one, 3, 6, 9, 12 and 15, is tagged OrangeObstacle and
		// the other ten DeathBall.
		obstacles.obstacles = Enumerable.Range (1, 15).Select (i => Obstacle ("Obstacle" + i, i % 3 == 0 ? "OrangeObstacle" : "DeathBall")).ToArray ();
		// The power-ups keep the Untagged tag and get trigger colliders through the PowerUp name
		// check in Obstacle.
		obstacles.powerUps = Enumerable.Range (1, 3).Select (i => Obstacle ("PowerUp_" + i, "Untagged")).ToArray ();
		obstacles.minAfterTower = 3;
		obstacles.maxAfterTower = 5;
		obstacles.minBetweenObstacles = 0.8f;
		obstacles.maxBetweenObstacles = 1.5f;
		obstacles.minHeight = -3;
		obstacles.maxHeight = 3;
		obstacles.minObstacles = 3;
		obstacles.maxObstacles = 6;
		TowersGenerator towers = gm.AddComponent<TowersGenerator> ();
		towers.distanceBetweenTowers = 12;
		towers.minHeight = -3;
		towers.maxHeight = -1.5f;
		// The tower prefab sits at the origin and is removed from the scene with its children, so
		// only copies of it take part in play.
		towers.tower = Engine.Prefab (Tower ("Tower", 0, 0, tutorial));

		Add<Text> ("ScoreText");
		Add<Text> ("CoinsText");
		Add<Text> ("CoinText2");
		UnityAdsButton continueButton = Add<UnityAdsButton> ("ContinueButton");
		// The continue script and the Button it holds share one object; its image is a separate
		// object.
		continueButton.showads = continueButton.gameObject.AddComponent<Button> ();
		continueButton.image = Add<Image> ("ContinueImage");
		BackButton ();
	}

	static GameObject Tower (string name, float x, float y, GameObject tutorial)
	{
		// Built on an AudioSource object tagged Tower; Program and the scripts look up its
		// children by the names given here.
		GameObject tower = Add<AudioSource> (name).gameObject;
		tower.tag = "Tower";
		tower.transform.position = new Vector3 (x, y, 0);
		Tower script = tower.AddComponent<Tower> ();
		script.spring = Child (tower, "Spring", 0, 0);
		script.galiukas = Child (tower, "Galiukas", 0, 0.3f);
		// The knob's collider starts disabled; Program reports the knob to the ball only while it
		// is enabled.
		script.galiukas.AddComponent<Collider2D> ().enabled = false;
		script.tutorialCanvas = tutorial;
		script.Isitempimas = new AudioClip { name = "pull" };
		script.Iskleidimas = new AudioClip { name = "release" };
		GameObject range = Child (tower, "Range", -0.5f, 1);
		range.AddComponent<Collider2D> ().isTrigger = true;
		range.AddComponent<Animator> ();
		range.AddComponent<SpriteRenderer> ();
		Child (tower, "BallPlace", 0, 0.8f);
		return tower;
	}

	static GameObject Obstacle (string name, string tag)
	{
		// Every obstacle has a kinematic Rigidbody2D of mass 100: the engine moves no kinematic
		// body, and the body is what makes Program's contact check consider it.
		GameObject obstacle = Add<Collider2D> (name).gameObject;
		obstacle.tag = tag;
		obstacle.GetComponent<Collider2D> ().isTrigger = name.StartsWith ("PowerUp");
		Rigidbody2D body = obstacle.AddComponent<Rigidbody2D> ();
		body.isKinematic = true;
		body.mass = 100;
		// Returned out of the scene, for the generator to copy.
		return Engine.Prefab (obstacle);
	}

	// A button whose PlayButton only handles the click back to the menu; disabled, it runs no Start.
	static void BackButton ()
	{
		// Disabled, the engine never starts or updates it, but Click calls its BackButton handler
		// directly.
		Add<PlayButton> ("BackButton").enabled = false;
	}

	static T Add<T> (string name) where T : Component, new()
	{
		// The new object joins the live scene as it is constructed.
		return new GameObject (name).AddComponent<T> ();
	}

	static GameObject Child (GameObject parent, string name, float x, float y)
	{
		var child = new GameObject (name);
		child.transform.parent = parent.transform;
		// A local offset, so the world position is the parent's plus (x, y).
		child.transform.localPosition = new Vector3 (x, y, 0);
		return child;
	}
}
