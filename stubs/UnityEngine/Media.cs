// Stand-in for the Unity engine: art, sound and effect components that only keep state (not Unity itself).
using System.Collections.Generic;

namespace UnityEngine
{
	public class ScriptableObject : Object { }

	public class Texture : Object { }
	public class Texture2D : Texture
	{
	}
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1, 1);
		public Material() { }
		public Material(Material source) { mainTexture = source.mainTexture; color = source.color; name = source.name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		bool own;
		internal override void ResetState() { base.ResetState(); own = false; }
		/// <summary>As Unity: the first read gives this renderer its own copy of the material it shares (e.g. with the object it was cloned from).</summary>
		public Material material
		{
			get
			{
				if (!own) { shared = shared == null ? new Material() : new Material(shared); own = true; }
				return shared;
			}
			set { shared = value; own = true; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public int sortingOrder;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUITexture : Behaviour { }

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return state == name; }
	}

	/// <summary>State only. GetCurrentAnimatorStateInfo answers with the last trigger or true bool set (or Host-set state).</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string state = "";

		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) ? (int)v : 0; }
		public void SetBool(string name, bool value) { parameters[name] = value; if (value) state = name; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public void SetTrigger(string name) { parameters[name] = true; state = name; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop or Pause; Unity clears it when a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		/// <summary>
		/// The delay is ignored; Unity starts the clip that many samples later.
		/// </summary>
		public void Play(ulong delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float startLifetime = 1f, duration = 1f;
		public bool isPlaying { get; private set; }
		public void Play(bool withChildren) { isPlaying = true; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		/// <summary>The first active, enabled Camera.</summary>
		public static Camera main { get { return (Camera)System.Array.Find(FindObjectsOfType(typeof(Camera)), c => ((Camera)c).enabled); } }
		/// <summary>
		/// No projection is done: the ray starts at the screen point and runs along +z, where Unity
		/// casts it through the camera.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(position, new Vector3(0, 0, 1)); }
	}
}
