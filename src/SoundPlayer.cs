using UnityEngine;

/// <summary>
/// PlaySound uses the clip assigned on the AudioSource, unlike Shop, which passes its own clips to
/// PlayOneShot.
/// </summary>
public class SoundPlayer : MonoBehaviour {

	private AudioSource pl;

	// Use this for initialization
	void Start () {
		pl = GetComponent<AudioSource> ();
	}

	public void PlaySound(){
		// pl is set in Start, so PlaySound only works once Start has run.
		pl.Play ();
	}

	// Update is called once per frame
	void Update () {
		
	}
}
