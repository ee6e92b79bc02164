/*
 * Offers a single ad. ShowAnAd runs only while canShow is 0, and its callback loads GamePlay and
 * sets canShow to 1 whatever the result. Update then hides the button and image.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UnityAdsButton : MonoBehaviour 
{
	public Button showads;
	public Image image;

	public void ShowAnAd () {
		if (PlayerPrefs.GetInt ("canShow") == 0) {
			var options = new ShowOptions {

				resultCallback = result => { 
					Application.LoadLevel ("GamePlay"); 
					PlayerPrefs.SetInt ("canShow", 1);
				} 
			};

			Advertisement.Show (null, options);

		}
		}

	// Update is called once per frame
	void Update () {

		if (PlayerPrefs.GetInt ("canShow") == 1) {
			showads.gameObject.SetActive (false);
			image.gameObject.SetActive (false);
		}
	}
}
