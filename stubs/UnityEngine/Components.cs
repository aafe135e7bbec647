// Stand-in for the Unity engine's built-in components (UnityEngine): they keep the state that the
// scripts set and read; nothing is drawn, simulated or heard.
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Sprite : Object
	{
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public abstract Bounds bounds { get; }
	}

	/// <summary>
	/// Its bounds are its size times the object's scale, at the object's position.
	/// </summary>
	public class BoxCollider : Collider
	{
		public bool isTrigger;
		public Vector3 size = new Vector3 (1, 1, 1);

		public override Bounds bounds {
			get {
				Vector3 scale = transform.localScale;
				return new Bounds (transform.position, new Vector3 (size.x * scale.x, size.y * scale.y, size.z * scale.z));
			}
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class ParticleSystem : Component
	{
		bool playing;
		public bool enableEmission = true;

		public bool isPlaying { get { return playing; } }

		public void Play (bool withChildren = true)
		{
			playing = true;
			if (withChildren)
				foreach (Transform child in transform.children)
					foreach (ParticleSystem system in child.GetComponentsInChildren<ParticleSystem> ())
						system.playing = true;
		}

		public void Stop ()
		{
			playing = false;
		}
	}

	public class AudioSource : Behaviour
	{
		bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play ()
		{
			playing = true;
		}

		public void PlayDelayed (float delay)
		{
			playing = true;
		}

		public void Stop ()
		{
			playing = false;
		}
	}

	/// <summary>
	/// An orthographic camera looking along +z; Camera.main is the enabled one tagged MainCamera.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				return Host.objects.Where (g => g.tag == "MainCamera" && g.activeInHierarchy).Select (g => g.GetComponent<Camera> ())
					.FirstOrDefault (c => c != null && c.enabled);
			}
		}

		/// <summary>
		/// A screen point in pixels, with z the distance in front of the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x - Screen.width / 2f) * PixelSize, c.y + (p.y - Screen.height / 2f) * PixelSize, c.z + p.z);
		}

		/// <summary>
		/// The screen point in pixels over a world point, for the host's pointer.
		/// </summary>
		internal Vector3 WorldToScreenPoint (float x, float y)
		{
			Vector3 c = transform.position;
			return new Vector3 ((x - c.x) / PixelSize + Screen.width / 2f, (y - c.y) / PixelSize + Screen.height / 2f, 0);
		}

		/// <summary>
		/// World units a pixel.
		/// </summary>
		float PixelSize { get { return 2 * orthographicSize / Screen.height; } }
	}
}
