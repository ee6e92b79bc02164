/*
 * Runs one tower's slingshot. While the button is held and canShoot is set, the spring's x scale
 * shrinks and galiukas grows, and shootStrength records the pull. On release the galiukas collider
 * is enabled, which PlayerControl takes as the launch, and the spring snaps back; canShoot then
 * stays false until PlayerControl.ShootAvaible sets it again. When the Tutorial pref is 1 or
 * missing, Tutorial replaces Shoot and steps through TutText1 to TutText3. A tower replaces itself
 * through _GM's generators once it is 9.5 units behind the camera.
 */
using UnityEngine;

public class Tower : MonoBehaviour {

    private GameObject kamera;
    private GameObject tut1;
    private GameObject tut2;
    private GameObject tut3;
    public GameObject spring;
    public GameObject galiukas;
    public GameObject tutorialCanvas;
    private bool shoot;
    public bool canShoot;
    public bool towerBool;
    //constants
    private const float springLength = 1.5f;
    private const float minSpringLength = 0.65f;
    private const float galiukasLength = 0.7f;
    private const float startingSpringLength = 1.1f;
    public float shootStrength;

    private AudioSource pl;
    public AudioClip Isitempimas;
    public AudioClip Iskleidimas;

    bool check;
	// Use this for initialization
	void Start () {
        check = false;
        pl = GetComponent<AudioSource>();
        kamera = GameObject.Find("MainCamera");
        spring.transform.localScale = (new Vector2(startingSpringLength, 1));
        canShoot = false;
        shoot = false;
        // Only the tower named FirstTower can shoot at once and creates the first obstacles; later
        // towers wait for the ball to land.
        if(gameObject.name == "FirstTower")
        {
            canShoot = true;
            galiukas.GetComponent<Collider2D>().enabled = true;
            GameObject.Find("_GM").GetComponent<ObstaclesGenerator>().GenerateObstacles();
        }
        if (PlayerPrefs.GetInt("Tutorial") == 1 || !PlayerPrefs.HasKey("Tutorial"))
        {
            Instantiate(tutorialCanvas);
            tut1 = GameObject.Find("TutText1");
            tut2 = GameObject.Find("TutText2");
            tut3 = GameObject.Find("TutText3");
            tut2.SetActive(false);
            tut3.SetActive(false);
        }

	}

    // Update is called once per frame
    void Update()
    {
        if(PlayerPrefs.GetInt("Tutorial") == 1 || !PlayerPrefs.HasKey("Tutorial"))
        {
            Tutorial();
        }
        else
        {
            Shoot();
        }
        GenerateThings();
    }

    void Tutorial()
    {
        if (Input.GetMouseButton(0) && spring.transform.localScale.x > minSpringLength && canShoot == true)
        {
            tut1.SetActive(false);
            tut2.SetActive(true);
            pl.clip = Isitempimas;
            // check is never cleared, so the stretch clip plays only on this tower's first pull.
            if (check == false)
            {
                check = true;
                pl.Play();
            }
            spring.transform.localScale = new Vector2(spring.transform.localScale.x - Time.deltaTime / (springLength), 1);
            galiukas.transform.localScale = new Vector2(galiukas.transform.localScale.x + Time.deltaTime / (springLength), 1);
            // Strength grows from 0 at the starting scale 1.1 to about 1 at the floor of 0.65;
            // e.g. scale 0.83 gives 0.27 / 0.45 = 0.6. Shrinking at 1/1.5 per second, a full pull
            // takes about 0.7 s.
            shootStrength = (startingSpringLength - spring.transform.localScale.x) / 0.45f;
        }
        //iškleidimas
        else if (Input.GetMouseButtonUp(0) && canShoot == true)
        {
            tut2.SetActive(false);
            pl.clip = Iskleidimas;
            pl.Play();
            shoot = true;
            canShoot = false;
            galiukas.GetComponent<Collider2D>().enabled = true;
            // After 0.6 s TutorialWait sets timeScale to 0 and shows TutText3;
            // PlayerControl.Control restores the time scale on the next tap in flight.
            Invoke("TutorialWait", 0.6f);
        }

        if (shoot == true)
        {
            // Springs back at 5 units per second up to 1.5 while galiukas shrinks to 0.7; shoot is
            // never cleared, so this check runs for the rest of the tower's life.
            if (spring.transform.localScale.x < springLength)
            {
                spring.transform.localScale = new Vector2(spring.transform.localScale.x + Time.deltaTime * 5, 1);

                if (galiukas.transform.localScale.x > galiukasLength)
                {
                    galiukas.transform.localScale = new Vector2(galiukas.transform.localScale.x - Time.deltaTime * 5, 1);
                }
            }
        }
    }

    void TutorialWait()
    {
        Time.timeScale = 0;
        tut3.SetActive(true);
    }

    void GenerateThings()
    {
        //sukuriamas naujas bokštas
        if (gameObject.transform.position.x + 9.5f < kamera.transform.position.x)
        {
            // Generate runs before Destroy, which takes effect at frame end, so the replacement
            // tower exists before this one is removed, and obstacles are created afresh
            // afterwards.
            GameObject.Find("_GM").GetComponent<TowersGenerator>().Generate();
            Destroy(gameObject);
            GameObject.Find("_GM").GetComponent<ObstaclesGenerator>().GenerateObstacles();
        }
    }

    void Shoot()
    {
        if(Input.GetMouseButton(0) && spring.transform.localScale.x > minSpringLength && canShoot == true)
        {
            pl.clip = Isitempimas;
            if (check == false)
            {
                check = true;
                pl.Play();
            }
            spring.transform.localScale = new Vector2(spring.transform.localScale.x - Time.deltaTime / (springLength), 1);
            galiukas.transform.localScale = new Vector2(galiukas.transform.localScale.x + Time.deltaTime / (springLength), 1);
            shootStrength = (startingSpringLength - spring.transform.localScale.x) / 0.45f;
        }
        //iškleidimas
        else if(Input.GetMouseButtonUp(0) && canShoot == true)
        {
            pl.clip = Iskleidimas;
            pl.Play();
            shoot = true;
            canShoot = false;
            galiukas.GetComponent<Collider2D>().enabled = true;
        }

        if(shoot == true)
        {
            if(spring.transform.localScale.x < springLength)
            {
                spring.transform.localScale = new Vector2(spring.transform.localScale.x + Time.deltaTime * 5, 1);

                if(galiukas.transform.localScale.x > galiukasLength)
                {
                    galiukas.transform.localScale = new Vector2(galiukas.transform.localScale.x - Time.deltaTime * 5, 1);
                }
            }
        }
        
    }
}
