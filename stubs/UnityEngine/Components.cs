// Stand-in for the Unity engine, not Unity itself: the components the scripts use.
namespace UnityEngine
{
	// A perspective camera at its position, looking along +z.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				GameObject o = Engine.Scene.Find(x => x.GetComponent<Camera>() != null);
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		float PixelsPerUnit(float depth)
		{
			return Screen.height / 2f / (depth * (float)System.Math.Tan(fieldOfView * System.Math.PI / 360));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			float k = PixelsPerUnit(d.z);
			return new Vector3(Screen.width / 2f + d.x * k, Screen.height / 2f + d.y * k, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float k = PixelsPerUnit(position.z);
			return transform.position + new Vector3((position.x - Screen.width / 2f) / k, (position.y - Screen.height / 2f) / k, position.z);
		}
	}

	// Falls under gravity and moves by its velocity in the engine's physics step.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void MovePosition(Vector3 position) { this.position = position; }
		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force; }
	}

	public enum ForceMode { VelocityChange }

	// Its box is the position plus or minus half the localScale.
	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Animation : Behaviour
	{
		public float length = 1;
		float end = -1;
		public bool isPlaying { get { return Time.time < end; } }
		public void Play() { end = Time.time + length; }
	}

	public class AudioSource : Behaviour
	{
		public void Play() { }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1), mainTextureOffset;
		public void SetTextureScale(string propertyName, Vector2 scale) { mainTextureScale = scale; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Texture : Object
	{
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material();
	}
}
