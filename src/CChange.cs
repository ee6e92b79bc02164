using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the sound button; PlayButton.Sound calls Change to flip its image between white and black.
/// </summary>
public class CChange : MonoBehaviour {

	public void Change () {
		Image image = GetComponent<Image> ();
		image.color = image.color == Color.white ? Color.black : Color.white;
	}
}
