/*
 * Places towers along a line: x starts at the player's x and each Generate moves it by
 * distanceBetweenTowers, e.g. 8 and then 16 with a distance of 8, and picks y at random between
 * minHeight and maxHeight.
 */
using UnityEngine;

public class TowersGenerator : MonoBehaviour {

    [Header("Distance")]
    [Range(0f, 50f)]
    public float distanceBetweenTowers;
    [Header("Height")]
    [Range(-10f, 0f)]
    public float minHeight;
    [Range(-10f, 0f)]
    public float maxHeight;
    private GameObject player;
    private float x;
    public GameObject tower;

    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("Player");
        x = player.transform.position.x;
    }

    public void Generate()
    {
        float y = Random.Range(minHeight, maxHeight);
        x += distanceBetweenTowers;
        Instantiate(tower, new Vector2(x, y), Quaternion.Euler(new Vector3(0, 0, 0)));
    }
}
