// Stand-in for the engine's visual and audio components: they only keep what the scripts set, so the
// host can read what the player would see or hear. Textures, sprites and clips are blank, named placeholders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }

	public class AudioClip : Object { public float length; }

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Color color = new Color(1, 1, 1, 1);
		public Material(string name) { this.name = name; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return textures.TryGetValue(propertyName, out Texture t) ? t : null; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		public Material sharedMaterial { get { return sharedMaterials.FirstOrDefault(); } set { sharedMaterials = new[] { value }; } }
	}

	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		/// <summary>The first enabled, active camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get { return Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		public int GetInteger(string name) { return integers.TryGetValue(name, out int v) ? v : 0; }
		public void SetInteger(string name, int value) { integers[name] = value; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public float pitch = 1;
		/// <summary>How many times Play was called (what the host reads as "playing").</summary>
		public int plays;
		public void Play() { plays++; }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
	public class Image : Behaviour { public Sprite sprite; public Color color = new Color(1, 1, 1, 1); public float fillAmount = 1; }
	public class Toggle : Behaviour { public bool isOn; }
	public class Button : Behaviour { public bool interactable = true; }
	public class ScrollRect : Behaviour { public RectTransform content; }
}
