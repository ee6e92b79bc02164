/*
 * Moves the player's ball through a launch-and-land cycle with the Tower and Score scripts. The
 * ball rests at BallPlace until the tower's released spring enables the Galiukas trigger, which
 * launches it, and from 0.2 s later isFlying lets each tap add flyForce. Entering a Range trigger
 * reports to _GM and glides the frozen ball to the new BallPlace. The ball dies on a Tower, an
 * unshielded DeathBall, the left screen edge or |y| above 3.75, and three named pickups start
 * timed ghost, big and shield modes.
 */
using UnityEngine;
using System.Collections;

public class PlayerControl : MonoBehaviour {

    private GameObject ballPlace;
    private GameObject galiukas;
    private GameObject rangee;
    private GameObject shield;
    public Vector2 force;
    public Vector2 flyForce;
    /// <summary>
    /// These are static so other scripts can read them, as Score does with isDead; Start resets
    /// them because static values survive a scene reload.
    /// </summary>
    public static bool isFlying;
    public static bool isDead;
    private bool moveToTower;
    private bool fade;
    private bool ghostMode;
    private bool changeSize1;
    private bool changeSize2;
    private bool shieldMode;
    public float max;
    public float ghostModeTime;
    public float bigModeTime;
    public float shieldModeTime;
    public static bool bigMode;
    public GameObject deathBall;
    private AudioSource JumpAudio;

    public AudioClip jumpad;
    public AudioClip ghostmodesound;
    public AudioClip BigModeSound;
    public AudioClip ShieldModeSound;

    // Use this for initialization
    void Start () {

        shield = GameObject.Find("Shield");
        shield.SetActive(false);
        JumpAudio = GetComponent<AudioSource>();
        isDead = false;
        changeSize1 = false;
        changeSize2 = false;
        ghostMode = false;
        shieldMode = false;
        isFlying = false;
        moveToTower = false;
        bigMode = false;
        ballPlace = GameObject.Find("BallPlace");
        gameObject.transform.position = ballPlace.transform.position;
	}
	
    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.2f);
        isFlying = true;
    }
    private IEnumerator Wait2()
    {
        yield return new WaitForSeconds(1.5f);
        fade = false;
    }

    private void Blink()
    {
        GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 0.2f);
        Invoke("Blink2", 0.2f);
    }

    private void Blink2()
    {
        GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 0.8f);
    }

    /// <summary>
    /// Starts ghost mode and ends it after ghostModeTime. The collider
    /// becomes a trigger so hits call OnTriggerEnter2D instead of OnCollisionEnter2D and its death
    /// checks.
    /// </summary>
    private IEnumerator GhostMode()
    {
        ghostMode = true;
        gameObject.GetComponent<Collider2D>().isTrigger = true;
        GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 0.3f);
        // With ghostModeTime 10, the ball stays at alpha 0.3 for 5.5 s, then blinks between 0.2
        // and 0.8 every 0.5 s for the last 4.5 s.
        yield return new WaitForSeconds(ghostModeTime - ghostModeTime * 0.45f);
        InvokeRepeating("Blink", 0.0f, 0.5f);
        yield return new WaitForSeconds(ghostModeTime * 0.45f);
        gameObject.GetComponent<Collider2D>().isTrigger = false;
        ghostMode = false;
        CancelInvoke("Blink");
        GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r, GetComponent<SpriteRenderer>().color.g, GetComponent<SpriteRenderer>().color.b, 1f);

    }
    
    private IEnumerator BigMode()
    {
        // Drives PowerUps through two flags: changeSize1 grows the ball toward scale 1 for
        // bigModeTime, then changeSize2 shrinks it toward 0.7 and stays set, so the scale keeps
        // being held there.
        bigMode = true;
        changeSize1 = true;
        yield return new WaitForSeconds(bigModeTime);
        changeSize1 = false;
        changeSize2 = true;
        bigMode = false;

    }

    private IEnumerator ShieldMode()
    {
        shieldMode = true;
        shield.SetActive(true);
        yield return new WaitForSeconds(shieldModeTime);
        shield.SetActive(false);
        shieldMode = false;
    }
    
    void Death()
    {
        Instantiate(deathBall, transform.position, transform.rotation);
        isDead = true;
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag == "Tower")
        {
            // Destroy takes effect at the end of the frame, so Death can still read
            // transform.position to place the death ball.
            Destroy(gameObject);
            Death();
        }

        if(other.gameObject.tag == "DeathBall" && shieldMode == false)
        {
            Destroy(gameObject);
            Death();
        }

        if (other.gameObject.tag == "OrangeObstacle" && bigMode == true)
        {
            other.gameObject.GetComponent<Rigidbody2D>().mass = 1;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.name == "Galiukas")
        {
            // The collider is switched off first so the launch happens only once per tower.
            other.GetComponent<Collider2D>().enabled = false;
            gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
            float tempStrength = other.gameObject.GetComponentInParent<Tower>().shootStrength;
            
            Vector2 tempForce = force;
            // The tower's pull strength scales force, with floors of 200 on x and 150 on y; e.g.
            // force (300, 200) with strength 0.5 gives (150, 100), which is raised to (200, 150).
            tempForce *= tempStrength;
            if(tempForce.x < 200)
            {
                tempForce = new Vector2(200, tempForce.y);
            }
            if(tempForce.y < 150)
            {
                tempForce = new Vector2(tempForce.x, 150);
            }
            
            gameObject.GetComponent<Rigidbody2D>().AddForce(tempForce);
            
            StartCoroutine(Wait());
        }

        if(other.name == "Range")
        {
            // _GM gets AddCoins before TowerReached, so coins for this landing use the streak
            // multiplier left by the previous landing; the tower's shot is re-enabled 0.5 s later
            // through ShootAvaible.
            GameObject.Find("_GM").SendMessage("AddCoins");
            GameObject.Find("_GM").SendMessage("TowerReached");
            isFlying = false;
            Invoke("ShootAvaible", 0.5f);
            other.gameObject.GetComponent<Collider2D>().enabled = false;
            ballPlace = GameObject.Find("BallPlace");
            moveToTower = true;
            gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
        }

        //naikintas power up
        if(other.gameObject.name == "PowerUp_1")
        {
            Destroy(other.gameObject);
            StartCoroutine(GhostMode());
            JumpAudio.PlayOneShot(ghostmodesound);
        }

        if(other.gameObject.name == "PowerUp_2")
        {
            Destroy(other.gameObject);
            StartCoroutine(BigMode());
            // StartCoroutine has already run BigMode up to its first yield, so clearing this
            // afterwards stops a shrink left from an earlier big mode and lets the grow win.
            changeSize2 = false;
            JumpAudio.PlayOneShot(BigModeSound);
        }

        if (other.gameObject.name == "PowerUp_3")
        {
            Destroy(other.gameObject);
            StartCoroutine(ShieldMode());
            JumpAudio.PlayOneShot(ShieldModeSound);
        }
    }

    void ShootAvaible()
    {
        GameObject.FindWithTag("Tower").GetComponent<Tower>().canShoot = true;
    }

    // Update is called once per frame
    void Update () {
        Control();
        PowerUps();
        RangeLerp();
        Camera mainCamera = GameObject.Find("MainCamera").GetComponent<Camera>();

        //jei uzkliuna uz kameros
        if(gameObject.transform.position.x < mainCamera.ScreenToWorldPoint(Vector3.zero).x + 0.4f)
        {
            Destroy(gameObject);
            Death();
        }

        //screen boundaries
        if(gameObject.transform.position.y > 3.75f || gameObject.transform.position.y < -3.75f)
        {
            Destroy(gameObject);
            Death();
        }

        //maksimalus greitis
        if(gameObject.GetComponent<Rigidbody2D>().velocity.x > max)
        {
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(max, gameObject.GetComponent<Rigidbody2D>().velocity.y);
        }
    }

    void RangeLerp()
    {
        // Moves the Range sprite's alpha 10% of the remaining way to 0 each frame; a new Wait2
        // starts every frame, and the first of them clears fade after 1.5 s.
        if(fade == true)
        {
            rangee.GetComponent<SpriteRenderer>().color = Color.Lerp(rangee.GetComponent<SpriteRenderer>().color, 
                new Color(rangee.GetComponent<SpriteRenderer>().color.r, rangee.GetComponent<SpriteRenderer>().color.g,
                rangee.GetComponent<SpriteRenderer>().color.b, 0), 0.1f);
            StartCoroutine(Wait2());
        }
    }

    void PowerUps()
    {
        if(changeSize1 == true)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(1f, 1f, 1f), 0.5f);
        }
        if(changeSize2 == true)
        {
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(0.7f, 0.7f, 0.7f), 0.5f);
        }
    }

    void Control()
    {
        if(isFlying == true && Input.GetMouseButtonDown(0))
        {
            // A missing Tutorial key counts as tutorial on; the first tap in flight ends the pause
            // that Tower.TutorialWait set, hides TutText3 and stores 0 so the tutorial is not
            // shown again.
            if(PlayerPrefs.GetInt("Tutorial") == 1 || !PlayerPrefs.HasKey("Tutorial"))
            {
                Time.timeScale = 1;
                GameObject.Find("TutText3").SetActive(false);
                PlayerPrefs.SetInt("Tutorial", 0);
            }
            JumpAudio.PlayOneShot(jumpad);
            // Vertical speed is zeroed first so each tap gives the same lift however fast the ball
            // was falling; a ball moving right at less than 1 gets 50 extra force on x.
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(gameObject.GetComponent<Rigidbody2D>().velocity.x, 0);
            Vector2 tempFly;
            
            if(gameObject.GetComponent<Rigidbody2D>().velocity.x < 1)
            {
                tempFly = new Vector2(flyForce.x + 50, flyForce.y);
            }
            else
            {
                tempFly = flyForce;
            }
            gameObject.GetComponent<Rigidbody2D>().AddForce(tempFly);
        }

        if(moveToTower == true)
        {
            // Lerping 20% of the gap per frame never lands exactly, so arrival is taken as y
            // within 0.01 of BallPlace, and x is not checked; only then does the Range fade start.
            gameObject.transform.position = Vector2.Lerp(transform.position, ballPlace.transform.position, 0.2f);

            if (gameObject.transform.position.y + 0.01f > ballPlace.transform.position.y)
            {
                if (gameObject.transform.position.y - 0.01f < ballPlace.transform.position.y)
                {
                    moveToTower = false;
                    rangee = GameObject.Find("Range");
                    fade = true;
                    rangee.GetComponent<Animator>().enabled = false;
                }
            }



        }

    }
}
