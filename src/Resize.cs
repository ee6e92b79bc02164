/*
 * Scales the button to 1.2 times the scale it had in Start with ResU, and back to that scale with
 * ResD; e.g. 1 becomes 1.2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Resize : MonoBehaviour
{
    public Button buttn;
    public Vector3 lastScale;
    

    public void ResU ()
    {
        buttn.transform.localScale = lastScale * 1.2f;
    }

    public void ResD ()
    {
        buttn.transform.localScale = lastScale;
    }

	void Start ()
    {
        buttn = GetComponent<Button>();
        lastScale = buttn.transform.localScale;
	}

    void Update ()
    {
	
	}
}
