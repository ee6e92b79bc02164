/*
 * Runs a coin shop and item picker on one object, keeping all state in PlayerPrefs. Each BuyN
 * method compares the stored Coins balance with its fixed price, deducts it, sets its own BuyN
 * flag, plays the cash clip and then shows an ad; a short balance only plays the buy clip. The CHn
 * methods store a choice from 1 to 10 under CH, which StartingHand and WhoIsPicked read. Update
 * writes the balance to this object's Text every frame, so a purchase shows on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class Shop : MonoBehaviour {

	/// <summary>
	/// cash plays after a successful purchase and buy after a refused one, both through this
	/// object's AudioSource.
	/// </summary>
	public AudioClip cash, buy;

	// Use this for initialization
	void Start () {
		
	}

	public void ReviewButton(){

		// The flag is saved before the link opens, so it stays set whether or not the page loads.
		PlayerPrefs.SetInt ("reviewed", 1);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.GarteZa.FlyingOrb");
			}

	public void Buy1(){

		// The test is >=, so exactly 200 coins buys and leaves 0, while 150 saves nothing and only
		// plays the buy clip. The BuyN flag is not read here, so each call with enough coins
		// deducts again.
		if (PlayerPrefs.GetInt ("Coins") >= 200) {

			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 200);
			PlayerPrefs.SetInt ("Buy1", 1);
			GetComponent<AudioSource> ().PlayOneShot (cash);
			// The callback is empty and the coins and flag are already saved, so a skipped or
			// failed ad does not change the purchase.
			var options = new ShowOptions { resultCallback = result => { 

				} };

			Advertisement.Show(null, options);

		} else {

			GetComponent<AudioSource> ().PlayOneShot (buy);
		}
	}


	public void Buy2(){

		// Same steps as Buy1 at 400: for example, 450 coins leaves 50 and sets Buy2 to 1.
		if (PlayerPrefs.GetInt ("Coins") >= 400) {

			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 400);
			PlayerPrefs.SetInt ("Buy2", 1);
			GetComponent<AudioSource> ().PlayOneShot (cash);
			var options = new ShowOptions { resultCallback = result => { 

				} };

			Advertisement.Show(null, options);

		} else {

			GetComponent<AudioSource> ().PlayOneShot (buy);
		}
	}

	public void Buy3(){

		if (PlayerPrefs.GetInt ("Coins") >= 750) {

			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 750);
			PlayerPrefs.SetInt ("Buy3", 1);
			GetComponent<AudioSource> ().PlayOneShot (cash);
			var options = new ShowOptions { resultCallback = result => { 

				} };

			Advertisement.Show(null, options);

		} else {

			GetComponent<AudioSource> ().PlayOneShot (buy);
		}
	}

	public void Buy4(){

		if (PlayerPrefs.GetInt ("Coins") >= 1000) {

			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 1000);
			PlayerPrefs.SetInt ("Buy4", 1);
			GetComponent<AudioSource> ().PlayOneShot (cash);
			var options = new ShowOptions { resultCallback = result => { 

				} };

			Advertisement.Show(null, options);

		} else {

			GetComponent<AudioSource> ().PlayOneShot (buy);
		}
	}

	public void Buy5(){

		if (PlayerPrefs.GetInt ("Coins") >= 1250) {

			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 1250);
			PlayerPrefs.SetInt ("Buy5", 1);
			GetComponent<AudioSource> ().PlayOneShot (cash);
			var options = new ShowOptions { resultCallback = result => { 

				} };

			Advertisement.Show(null, options);

		} else {

			GetComponent<AudioSource> ().PlayOneShot (buy);
		}
	}

	public void Buy6(){

		if (PlayerPrefs.GetInt ("Coins") >= 1750) {

			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 1750);
			PlayerPrefs.SetInt ("Buy6", 1);
			GetComponent<AudioSource> ().PlayOneShot (cash);
			var options = new ShowOptions { resultCallback = result => { 

				} };

			Advertisement.Show(null, options);

		} else {

			GetComponent<AudioSource> ().PlayOneShot (buy);
		}
	}

	public void Buy7(){

		if (PlayerPrefs.GetInt ("Coins") >= 2200) {

			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 2200);
			PlayerPrefs.SetInt ("Buy7", 1);
			GetComponent<AudioSource> ().PlayOneShot (cash);
			var options = new ShowOptions { resultCallback = result => { 

				} };

			Advertisement.Show(null, options);

		} else {

			GetComponent<AudioSource> ().PlayOneShot (buy);
		}
	}

	public void Buy8(){

		if (PlayerPrefs.GetInt ("Coins") >= 2750) {

			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 2750);
			PlayerPrefs.SetInt ("Buy8", 1);
			GetComponent<AudioSource> ().PlayOneShot (cash);
			var options = new ShowOptions { resultCallback = result => { 

				} };

			Advertisement.Show(null, options);

		} else {

			GetComponent<AudioSource> ().PlayOneShot (buy);
		}
	}
	/// <summary>
	/// Only the number is stored, and nothing here checks that the matching BuyN flag is set.
	/// </summary>
	public void CH1(){
		PlayerPrefs.SetInt ("CH", 1);
	}
	public void CH2(){
		PlayerPrefs.SetInt ("CH", 2);
	}
	public void CH3(){
		PlayerPrefs.SetInt ("CH", 3);
	}
	public void CH4(){
		PlayerPrefs.SetInt ("CH", 4);
	}
	public void CH5(){
		PlayerPrefs.SetInt ("CH", 5);
	}
	public void CH6(){
		PlayerPrefs.SetInt ("CH", 6);
	}
	public void CH7(){
		PlayerPrefs.SetInt ("CH", 7);
	}
	public void CH8(){
		PlayerPrefs.SetInt ("CH", 8);
	}
	public void CH9(){
		PlayerPrefs.SetInt ("CH", 9);
	}
	public void CH10(){
		PlayerPrefs.SetInt ("CH", 10);
	}

	// Update is called once per frame
	void Update () {

		// An unset Coins key reads as 0, so a new player sees 0.
		GetComponent<Text> ().text = PlayerPrefs.GetInt ("Coins").ToString ();
	}
}
