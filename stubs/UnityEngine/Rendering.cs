// Stand-in for Unity's camera, renderers, assets, Animator and audio. Nothing is drawn or heard: each class holds
// the state the game sets and reads (the camera also projects points to the screen); missing art is a blank asset.
namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f;
		public static Camera main {
			get {
				foreach (var g in EngineHost.LiveActive()) {
					var c = g.GetComponent<Camera>();
					if (c != null && c.enabled && g.tag == "MainCamera") return c;
				}
				return null;
			}
		}
		// A perspective projection to Screen.width by Screen.height; z is the depth in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = Screen.height * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), z = Mathf.Abs(l.z) < 1e-6f ? 1e-6f : l.z;
			return new Vector3(Screen.width * 0.5f + l.x / z * f, Screen.height * 0.5f + l.y / z * f, l.z);
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new Shader here, even a name that no shader has. Unity returns null for
		/// a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
	public class Texture : Object { public int width = 1, height = 1; }
	public sealed class Texture2D : Texture { public Texture2D(int width, int height) { this.width = width; this.height = height; } }
	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, name = texture.name }; }
	}
	public sealed class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Color color = Color.white;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; name = source.name; }
	}
	public sealed class Mesh : Object { }
	public sealed class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// These are two separate fields: reading material does not copy sharedMaterial as it does
		/// in Unity.
		/// </summary>
		public Material material, sharedMaterial;
	}
	public sealed class MeshRenderer : Renderer { }
	public sealed class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
	public sealed class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}
	public sealed class MeshFilter : Component { public Mesh mesh, sharedMesh; }

	// Holds what the game asks of it; with no animation clips, nothing moves.
	public sealed class Animator : Behaviour
	{
		public float speed = 1f;
		public string lastTrigger;
		public void SetTrigger(string name) { lastTrigger = name; }
		public void Play(string stateName) { }
		public void Play(string stateName, int layer) { }
		public void Play(string stateName, int layer, float normalizedTime) { }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f, volume = 1f;
		public bool loop, playOnAwake = true, mute;
		public bool isPlaying { get; private set; }
		internal override void EngineAwake() { if (playOnAwake && clip != null && enabled) isPlaying = true; }
		/// <summary>
		/// isPlaying stays true until Stop is called, since no clip ever finishes here. In Unity a
		/// clip that does not loop ends and isPlaying turns false.
		/// </summary>
		public void Play() { if (enabled) isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}
}
