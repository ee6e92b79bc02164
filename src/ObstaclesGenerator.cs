/*
 * Spawns batches of obstacle prefabs, with an occasional power-up in place of one, in a zigzag
 * line starting just past the object tagged Tower. Start sets the initial prefab pool size from
 * saved PlayerPrefs. Each GenerateObstacles call runs Generate 0.1 seconds later. totalObstacles
 * and lastPowerUp carry over between batches to space out power-ups, and each batch widens the
 * pool.
 */
using UnityEngine;

public class ObstaclesGenerator : MonoBehaviour
{
    public GameObject[] obstacles;
    public GameObject[] powerUps;

    [Header("Distances")]
    [Range(0,10)]
    public float minAfterTower;
    [Range(0, 10)]
    public float maxAfterTower;

    [Range(0, 20)]
    public float minBetweenObstacles;
    [Range(0, 20)]
    public float maxBetweenObstacles;

    [Range(-3, 3)]
    public float minHeight;
    [Range(-3, 3)]
    public float maxHeight;

    [Header("NumberOfObstacles")]
    [Range(0, 10)]
    public int minObstacles; 
    [Range(0, 10)]
    public int maxObstacles;

    private float x; 
    private float y;
    private int numberOfObstacles;
    private int obstacleIndex;
    private int totalObstacles;
    /// <summary>
    /// Exclusive upper bound on the prefab index, so only the first obstaclesDifficulty entries of
    /// obstacles can be picked.
    /// </summary>
    private int obstaclesDifficulty = 4;
    /// <summary>
    /// A power-up replaces a spawn once totalObstacles reaches lastPowerUp plus 3 or 4, so the
    /// first one lands at spawn 10 or 11.
    /// </summary>
    private int lastPowerUp = 7;

    // Start is called before the first frame update
    void Start()
    {      
        // With canShow set to 1, a saved Score below 30 starts at 6, 30 to 59 at 9, 60 to 89 at 12
        // and 90 or more at 15; otherwise the pool stays at 4.
        if (PlayerPrefs.GetInt("canShow") == 1 && PlayerPrefs.GetInt("Score") < 30)
        {
            obstaclesDifficulty = 6;
        }

        if (PlayerPrefs.GetInt("canShow") == 1 && PlayerPrefs.GetInt("Score") >= 30 && PlayerPrefs.GetInt("Score") < 60)
        {
            obstaclesDifficulty = 9;
        }

        if (PlayerPrefs.GetInt("canShow") == 1 && PlayerPrefs.GetInt("Score") >= 60 && PlayerPrefs.GetInt("Score") < 90)
        {
            obstaclesDifficulty = 12;
        }

        if (PlayerPrefs.GetInt("canShow") == 1 && PlayerPrefs.GetInt("Score") >= 90)
        {
            obstaclesDifficulty = 15;
        }
    }

    public void GenerateObstacles()
    {
        // Invoke looks Generate up by name, so renaming that method stops spawning.
        Invoke("Generate", 0.1f);        
    }

    void Generate()
    {
        // The integer overload excludes the max, and even a zero count still spawns the first item
        // below.
        numberOfObstacles = Random.Range(minObstacles, maxObstacles);

        //First obstacle to generate
        x = Random.Range(minAfterTower, maxAfterTower) + GameObject.FindGameObjectWithTag("Tower").transform.position.x;
        y = maxHeight;
      
        obstacleIndex = Random.Range(0, obstaclesDifficulty);

        // n is 3 or 4 and holds for the whole batch.
        int n = Random.Range(3, 5);

        if (totalObstacles >= (lastPowerUp + n))
        {
            Instantiate(powerUps[Random.Range(0, powerUps.Length)],
                new Vector2(x, y),
                Quaternion.Euler(new Vector3(0, 0, 0)));      
            // For example, a power-up at total 10 plus a roll of 18 sets 28, so the next one comes
            // at 31 or 32.
            lastPowerUp = totalObstacles + Random.Range(16, 24);

        }

        else
             Instantiate(obstacles[obstacleIndex],
               new Vector2(x, y),
               obstacles[obstacleIndex].transform.rotation);      

     
      


        //Follow up obstacles
        totalObstacles += 1;
        for (int i = 0; i < numberOfObstacles - 1; i++)
        {
            obstacleIndex = Random.Range(0, obstaclesDifficulty);

            // Even steps move down and odd steps move up, which gives the zigzag.
            if (i % 2 == 0)
            {
                y -= Random.Range(minBetweenObstacles, maxBetweenObstacles);
            }
            else
            {
                y += Random.Range(minBetweenObstacles, maxBetweenObstacles);
            }

            x += Random.Range(minBetweenObstacles, maxBetweenObstacles);

            if (totalObstacles >= (lastPowerUp + n))
            {
                Instantiate(powerUps[Random.Range(0, powerUps.Length)],
                    new Vector2(x, y),
                    obstacles[obstacleIndex].transform.rotation);
                lastPowerUp = totalObstacles + Random.Range(16, 24);

            }

            else
            Instantiate(obstacles[obstacleIndex],
                new Vector2(x, y),
                obstacles[obstacleIndex].transform.rotation);



            totalObstacles += 1;
        }

        // For example, with 10 prefabs the pool grows from 4 to 7 to 10 and then stays capped at
        // the array length.
        if (obstaclesDifficulty < obstacles.Length - 1)
        {
            obstaclesDifficulty += 3;
        }

        if (obstaclesDifficulty > obstacles.Length)
        {
            obstaclesDifficulty = obstacles.Length;
        }
      
       
    }
  
   
}
