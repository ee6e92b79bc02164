/*
 * Keeps the run's score as whole units travelled right from the player's start x, together with a
 * coin count and a tower-streak multiplier. When the "canShow" pref is 1 the run continues: Start
 * restores score and reached towers from SaveScore and SaveTowers, and distance is added on top of
 * the saved score. AddCoins and TowerReached arrive as messages from PlayerControl. Update counts
 * each new tower and, once PlayerControl.isDead is set, saves the run and the best score.
 */
using UnityEngine;

public class Score : MonoBehaviour {

    private GameObject player;
    private GameObject scoreText;
    private GameObject coinsText;
    private GameObject coinText2;
    private float startX;
    public static int score;
    public static int reachedTowers;
    public static int towers;
    public static int coins;
    private int lastTower;
    private int multiTower;

    public int savescore;
    public int savetowers;
    // Use this for initialization
	void Start () {
        if (PlayerPrefs.GetInt("canShow") == 1)
        {
            coins = 0;
            score = PlayerPrefs.GetInt("SaveScore");
            reachedTowers = PlayerPrefs.GetInt("SaveTowers");
        }
        else
        {
            score = 0;
            coins = 0;
            reachedTowers = 0;
        }
        coinsText = GameObject.Find("CoinsText");
        scoreText = GameObject.Find("ScoreText");
        player = GameObject.Find("Player");
        coinText2 = GameObject.Find("CoinText2");
        startX = player.transform.position.x;
        multiTower = 0;
        coinText2.GetComponent<UnityEngine.UI.Text>().text = (multiTower * 5 + 10).ToString();
	}

    void CalculateCoins()
    {
        GameObject.FindGameObjectWithTag("Tower").GetComponent<Tower>().towerBool = true;
        towers++;
    }

    public void TowerReached()
    {
        reachedTowers++;
        if (PlayerPrefs.GetInt("canShow") == 0)
        {
            savetowers = reachedTowers;
        }
        // towers rises once per new tower, so a landing exactly one tower after the last one
        // extends the streak and a gap resets it; coins per landing are 10 + 5 × multiTower,
        // giving 10, 15, 20, 25 and then 30 at the cap of 4.
        if (towers - 1 == lastTower && multiTower < 4)
        {
            multiTower++;
        }
        else if(multiTower == 4 && towers - 1 == lastTower)
        {
            multiTower = 4;
        }
        else
        {
            multiTower = 0;
        }
        lastTower = towers;
        coinText2.GetComponent<UnityEngine.UI.Text>().text = (multiTower * 5 + 10).ToString();
    }

    public void AddCoins()
    {
        coins += 10 + multiTower * 5;
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 10 + multiTower * 5);
    }
	
	// Update is called once per frame
	void Update () {
        
        // A new tower starts with towerBool false, and CalculateCoins sets it true, so each tower
        // adds to towers only once.
        if(GameObject.FindGameObjectWithTag("Tower").GetComponent<Tower>().towerBool == false)
        {
            CalculateCoins();
        }

        if(PlayerControl.isDead == true && PlayerPrefs.GetInt("canShow") == 0)
        {
            savescore = score;
            PlayerPrefs.SetInt("SaveScore", score);
            PlayerPrefs.SetInt("SaveTowers", savetowers);
        }

        // A better score, continued run or not, becomes the best that the menu shows.
        if (PlayerControl.isDead == true && score > PlayerPrefs.GetInt("Score"))
        {
            PlayerPrefs.SetInt("Score", score);
        }

        if (PlayerControl.isDead == false)
        {
            if(PlayerPrefs.GetInt("canShow") == 1)
            {
                // The cast truncates, e.g. startX −5, x 12.7 and a saved 40 give 57.7, shown as
                // 57.
                score = (int)(player.transform.position.x - startX + PlayerPrefs.GetInt("SaveScore"));
            }
            else
            {
                score = (int)(player.transform.position.x - startX);
            }
            scoreText.GetComponent<UnityEngine.UI.Text>().text = " " + score.ToString();
            coinsText.GetComponent<UnityEngine.UI.Text>().text = " " + coins.ToString();
        }
	}
}
