using UnityEngine;

/// <summary>
/// Scrolls the camera right at a steady speed, so towers fall behind it and get replaced, and a
/// ball that lags behind its left edge dies.
/// </summary>
public class CameraMove : MonoBehaviour {

	public float speed;

	// Update is called once per frame
	void Update () {
		transform.position = new Vector3 (transform.position.x + speed * Time.deltaTime, transform.position.y, transform.position.z);
	}
}
