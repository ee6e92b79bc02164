// Stand-in for Unity's UI (UnityEngine.UI.Text, Image, Button): their state only, nothing drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}

	public class Button : Behaviour
	{
		public Image image { get { return GetComponent<Image> (); } }
	}
}
