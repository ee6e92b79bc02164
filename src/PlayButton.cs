/*
 * Button handlers for the menu and its sub-scenes: each public method loads a scene, toggles sound
 * or vibration by counting presses in PlayerPrefs, or shows an ad. Start writes the high score
 * kept under "Score" into HighScoreText, and Update copies AudioListener.volume into the
 * "SoundVolume" pref every frame, so that pref follows whatever Sound last set.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour
{
	public float SoundVolume;
	public Color col;
	public CChange changer;
	public float vol;
	public int playerScore;
	public int soundNr = 2;

	
	//starts the game
	public void StartGame ()
	{
		//updates the sound scale
		PlayerPrefs.SetFloat ("SoundVolume", SoundVolume);
		PlayerPrefs.GetFloat ("SoundVolume", SoundVolume);
		
		//changes scene to game
		Application.LoadLevel ("GamePlay");
	}
	//changes scene to the game's options
	public void OpenOptions ()
	{
		Application.LoadLevel ("Options");
		
	}

    public void Vibrate()
    {
        // "Vib" counts presses and its parity picks the branch, while "vib" holds the resulting
        // flag: from an unset key the first press stores 1 and the second stores 0.
        if(PlayerPrefs.GetInt("Vib")%2 == 0)
        {
            PlayerPrefs.SetInt("vib", 1);
            PlayerPrefs.SetInt("Vib", PlayerPrefs.GetInt("Vib") + 1);
        }
        else
        {
            PlayerPrefs.SetInt("vib", 0);
            PlayerPrefs.SetInt("Vib", PlayerPrefs.GetInt("Vib") + 1); 
        }
    }
	
	public void Sound ()
	{	
		// Uses the same parity scheme as Vibrate: with "Val" even the listener is muted and "Vol"
		// is set to 1, with it odd sound returns and "Vol" is 0, and either way "Val" goes up by
		// one.
		if (PlayerPrefs.GetInt ("Val") % 2 == 0) 
		{
			changer.Change();
            PlayerPrefs.SetInt ("Vol", 1);
			Debug.Log ("Muted");

            AudioListener.volume = 0;
			PlayerPrefs.SetInt ("Val", PlayerPrefs.GetInt ("Val") + 1);
		}
		else
		{
            PlayerPrefs.SetInt ("Vol", 0);
            changer.Change();
			Debug.Log ("Unmuted");

            AudioListener.volume = 1;
			PlayerPrefs.SetInt ("Val", PlayerPrefs.GetInt ("Val") + 1);
		}
	}
	
	public void Shop ()
	{
		Application.LoadLevel ("Shop");
        // Clearing "canShow" makes Score start the next game as a fresh run instead of continuing
        // the saved score.
        PlayerPrefs.SetInt("canShow", 0);
	}

	public void Info ()
	{
		Application.LoadLevel("Info");
		AdBuddizBinding.ShowAd ();
        
	}

    public void ShopAds()
    {
        Application.LoadLevel("Shop");
    }


	public void BackButtonAds()
	{
		AdBuddizBinding.ShowAd ();
        PlayerPrefs.SetInt("canShow", 0);
		Application.LoadLevel ("Menu");
	}
	//a back button to the game menu
	public void BackButton ()
	{
		Application.LoadLevel ("Menu");
        PlayerPrefs.SetInt("canShow", 0);
		AdBuddizBinding.ShowAd ();
        
	}
	//exits the game 
	public void Exit ()
	{
		vol = PlayerPrefs.GetFloat ("SoundVolume");
		Application.Quit ();
	}

	void Start ()
	{
        changer = FindObjectOfType<CChange> ();
		PlayerPrefs.SetFloat ("SoundVolume", SoundVolume);
		PlayerPrefs.GetFloat ("SoundVolume", SoundVolume);
		
		GameObject.Find ("HighScoreText").GetComponent<UnityEngine.UI.Text> ().text = "HIGHSCORE: " + PlayerPrefs.GetInt ("Score");
	}

    void Update()
    {
        SoundVolume = AudioListener.volume;
        PlayerPrefs.SetFloat("SoundVolume", SoundVolume);
        PlayerPrefs.GetFloat("SoundVolume", SoundVolume);
        vol = PlayerPrefs.GetFloat("SoundVolume");
    }
}
