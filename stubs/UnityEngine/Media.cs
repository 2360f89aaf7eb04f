// Stands in for the Unity engine's sound, animation, camera, canvas and layout parts. Nothing is
// heard or drawn: each holds the state that the scripts give it.

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public float pitch = 1;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		/// <summary>The clip last played by name.</summary>
		public string clip;
		public void Play() { isPlaying = true; }
		public void Play(string animation) { clip = animation; isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class Canvas : Behaviour
	{
	}

	public class RectTransform : Component
	{
		public Rect rect;
		public Vector2 sizeDelta;
		public Vector2 pivot;
	}

	public class Texture : Object
	{
	}
}
