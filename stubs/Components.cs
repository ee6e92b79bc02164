// Stand-in for the Unity engine's built-in components and assets (UnityEngine.Camera, Rigidbody2D,
// Collider2D, Collision2D, SpriteRenderer, Sprite, Animator, AudioSource, AudioClip, AudioListener):
// plain state, no rendering and no sound device.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect = 16f / 9;
		public int pixelHeight = 1080;

		// Screen pixels from the bottom-left corner to world units, for an orthographic camera.
		public Vector3 ScreenToWorldPoint (Vector3 screen)
		{
			float unitsPerPixel = 2 * orthographicSize / pixelHeight;
			return new Vector3 (transform.position.x - orthographicSize * aspect + screen.x * unitsPerPixel,
				transform.position.y - orthographicSize + screen.y * unitsPerPixel, transform.position.z + screen.z);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		public bool isKinematic;

		// Unity's default force mode: the force acts over one 0.02 s physics step.
		public void AddForce (Vector2 force)
		{
			velocity.x += force.x / mass * 0.02f;
			velocity.y += force.y / mass * 0.02f;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Sprite : Object
	{
	}

	public class Animator : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	// Records what it was asked to play.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public AudioClip lastPlayed;

		public void Play ()
		{
			lastPlayed = clip;
		}

		public void PlayOneShot (AudioClip oneShot)
		{
			lastPlayed = oneShot;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
