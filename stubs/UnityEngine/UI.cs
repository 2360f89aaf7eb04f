// Stands in for the Unity engine's UI parts. Nothing is drawn: each holds the state that the
// scripts give it.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public RectTransform rectTransform
		{
			get { return GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>(); }
		}
	}

	public class Image : Graphic
	{
		public float fillAmount = 1;
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
