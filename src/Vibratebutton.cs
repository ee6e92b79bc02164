using UnityEngine;
using UnityEngine.UI;

public class Vibratebutton : MonoBehaviour {

	Button button;
	// Use this for initialization
	void Start () {
		button = GetComponent<Button> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Only the values 1 (black) and 0 (white) change the colour; any other value leaves the
		// last colour in place.
		if (PlayerPrefs.GetInt ("vib") == 1) {
			
			button.image.color = Color.black;
		}

		if (PlayerPrefs.GetInt ("vib") == 0) {
			
			button.image.color = Color.white;
		}
	}
}
