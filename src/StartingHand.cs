/*
 * Sets this object's sprite once at start from the saved CH choice. A value n from 1 to 10 selects
 * CH[n-1]; any other value, including 0 when CH was never saved, leaves the sprite set in the
 * editor.
 */
using UnityEngine;

public class StartingHand : MonoBehaviour {

	/// <summary>
	/// This array needs at least as many sprites as the highest CH value used, because CH 10 reads
	/// index 9.
	/// </summary>
	public Sprite[] CH;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("CH") == 1) {

			GetComponent<SpriteRenderer> ().sprite = CH [0];
		}

		if (PlayerPrefs.GetInt ("CH") == 2) {

			GetComponent<SpriteRenderer> ().sprite = CH [1];
		}

		if (PlayerPrefs.GetInt ("CH") == 3) {

			GetComponent<SpriteRenderer> ().sprite = CH [2];
		}
		if (PlayerPrefs.GetInt ("CH") == 4) {

			GetComponent<SpriteRenderer> ().sprite = CH [3];
		}
		if (PlayerPrefs.GetInt ("CH") == 5) {

			GetComponent<SpriteRenderer> ().sprite = CH [4];
		}
		if (PlayerPrefs.GetInt ("CH") == 6) {

			GetComponent<SpriteRenderer> ().sprite = CH [5];
		}
		if (PlayerPrefs.GetInt ("CH") == 7) {

			GetComponent<SpriteRenderer> ().sprite = CH [6];
		}
		if (PlayerPrefs.GetInt ("CH") == 8) {

			GetComponent<SpriteRenderer> ().sprite = CH [7];
		}
		if (PlayerPrefs.GetInt ("CH") == 9) {

			GetComponent<SpriteRenderer> ().sprite = CH [8];
		}
		if (PlayerPrefs.GetInt ("CH") == 10) {

			GetComponent<SpriteRenderer> ().sprite = CH [9];
		}
	}
		
	
	// Update is called once per frame
	void Update () {
		
	}
}
