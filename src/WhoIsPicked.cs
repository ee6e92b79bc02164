/*
 * Highlights the Image of the currently chosen item among ten. Each frame, Update reads CH, which
 * Shop's CHn methods set. For a value n from 1 to 10, it gives buyn the highlight color and the
 * other nine the plain color. Start only covers the first run, before CH exists, by highlighting
 * buy1 once and saving a marker so that this does not repeat. Values outside 1 to 10 leave every
 * color as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class WhoIsPicked : MonoBehaviour {

	/// <summary>
	/// All ten must be assigned in the inspector, because every matching branch in Update writes
	/// all ten and Start writes buy1.
	/// </summary>
	public Image buy1, buy2, buy3, buy4, buy5, buy6, buy7, buy8, buy9, buy10;

	// Use this for initialization
	void Start () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so this is true only until OneTime is
		// first saved.
		if (PlayerPrefs.GetInt ("OneTime") == 0) {

			// Highlight color: 255f/255 gives red 1, 213f/255 gives green of about 0.835, blue is
			// 0.59 and alpha is full. Update uses the same color for the chosen item.
			buy1.color = new Color (255f/255, 213f/255, 0.59f, 1);
			// Any non-zero value stops the repeat, and 25 is simply what is stored. On later
			// launches with CH still unset, Start skips this and Update touches nothing, so the
			// images keep their editor colors.
			PlayerPrefs.SetInt ("OneTime", 25);

		}
}

// Update is called once per frame
void Update () {

		// CH is read again in each test, so at most one branch runs per frame, and a value changed
		// by a Shop button shows on the next frame. The colors are reassigned every frame even
		// when CH has not changed.
		if (PlayerPrefs.GetInt ("CH") == 1) {
			
			// This is the chosen item, so it gets the same highlight color that Start uses.
			buy1.color = new Color (255f/255, 213f/255, 0.59f, 1);
			// Plain color: 253f/255 gives red of about 0.992 and 152f/255 gives green of about
			// 0.596. 0/255 is integer division, so blue is 0, and alpha is 1.
			buy2.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy3.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy4.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy5.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy6.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy7.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy8.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy9.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy10.color = new Color (253f/255, 152f/255, 0/255, 1);
		}
		// The same pattern applies for 2: buy2 is highlighted and buy1 joins the plain ones. Only
		// the highlighted field differs between branches. The other nine are written in varying
		// order, which has no effect because each write is independent.
		if (PlayerPrefs.GetInt ("CH") == 2) {

			buy2.color = new Color (255f/255, 213f/255, 0.59f, 1);
			buy1.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy3.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy4.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy5.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy6.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy7.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy8.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy9.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy10.color = new Color (253f/255, 152f/255, 0/255, 1);
		}

		if (PlayerPrefs.GetInt ("CH") == 3) {

			buy3.color = new Color (255f/255, 213f/255, 0.59f, 1);
			buy2.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy1.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy4.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy5.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy6.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy7.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy8.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy9.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy10.color = new Color (253f/255, 152f/255, 0/255, 1);
		}

		if (PlayerPrefs.GetInt ("CH") == 4) {

			buy4.color = new Color (255f/255, 213f/255, 0.59f, 1);
			buy2.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy3.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy1.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy5.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy6.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy7.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy8.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy9.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy10.color = new Color (253f/255, 152f/255, 0/255, 1);
		}

		if (PlayerPrefs.GetInt ("CH") == 5) {

			buy5.color = new Color (255f/255, 213f/255, 0.59f, 1);
			buy2.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy3.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy4.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy1.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy6.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy7.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy8.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy9.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy10.color = new Color (253f/255, 152f/255, 0/255, 1);
		}

		if (PlayerPrefs.GetInt ("CH") == 6) {

			buy6.color = new Color (255f/255, 213f/255, 0.59f, 1);
			buy2.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy3.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy4.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy5.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy1.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy7.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy8.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy9.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy10.color = new Color (253f/255, 152f/255, 0/255, 1);
		}

		if (PlayerPrefs.GetInt ("CH") == 7) {

			buy7.color = new Color (255f/255, 213f/255, 0.59f, 1);
			buy2.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy3.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy4.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy5.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy6.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy1.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy8.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy9.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy10.color = new Color (253f/255, 152f/255, 0/255, 1);
		}

		if (PlayerPrefs.GetInt ("CH") == 8) {

			buy8.color = new Color (255f/255, 213f/255, 0.59f, 1);
			buy2.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy3.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy4.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy5.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy6.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy7.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy1.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy9.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy10.color = new Color (253f/255, 152f/255, 0/255, 1);
		}

		if (PlayerPrefs.GetInt ("CH") == 9) {

			buy9.color = new Color (255f/255, 213f/255, 0.59f, 1);
			buy2.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy3.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy4.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy5.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy6.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy7.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy8.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy1.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy10.color = new Color (253f/255, 152f/255, 0/255, 1);
		}

		// CH 10 is the last value handled here, and Shop only stores values from 1 to 10, so every
		// value it stores has a branch.
		if (PlayerPrefs.GetInt ("CH") == 10) {

			buy10.color = new Color (255f/255, 213f/255, 0.59f, 1);
			buy2.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy3.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy4.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy5.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy6.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy7.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy8.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy9.color = new Color (253f/255, 152f/255, 0/255, 1);
			buy1.color = new Color (253f/255, 152f/255, 0/255, 1);
		}
	}
}
