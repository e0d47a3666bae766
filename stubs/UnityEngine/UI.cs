// Stands in for the Unity engine's UI components (Text, Image, Button).
// It is not the Unity engine: nothing is drawn; each keeps what the game scripts set.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
