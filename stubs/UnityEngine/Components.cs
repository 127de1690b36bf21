// Stand-in for the Unity engine (not the engine itself): the built-in components and assets that
// src/ uses. Nothing is drawn or heard; every start of a sound prints `sound CLIPNAME`.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;

		public Material(string name) { this.name = name; }

		public void SetTexture(string propertyName, Texture texture)
		{
			if (propertyName == "_MainTex")
				mainTexture = texture;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] materials_;

		// One material per renderer, named after its object unless set.
		public Material material
		{
			get => materials[0];
			set => materials[0] = value;
		}

		public Material[] materials
		{
			get => materials_ ??= new[] { new Material(name) };
			set => materials_ = value;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		public static Camera main =>
			GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public float range = 10;
		public Color color = Color.white;
		public Texture cookie;
	}

	public class Animator : Behaviour
	{
		internal readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
		/// <summary>The names of the bools that are true, in the order they were first set.</summary>
		public IEnumerable<string> TrueBools => bools.Where(b => b.Value).Select(b => b.Key);
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1;
		public bool enableEmission = true;
	}

	public class AudioClip : Object
	{
		/// <summary>A placeholder clip's length in seconds.</summary>
		public const float PlaceholderLength = 2;
		public float length = PlaceholderLength;

		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		bool playing;
		double startTime;

		// A source that is not looping stops once its clip has run out.
		public bool isPlaying => playing && (loop || clip == null || Engine.time - startTime < clip.length);

		public void Play()
		{
			playing = true;
			startTime = Engine.time;
			Sound(clip);
		}

		public void Stop() => playing = false;
		// A one-shot is heard at its scale times the source's volume.
		public void PlayOneShot(AudioClip clip, float volumeScale) => Sound(clip, volumeScale * volume);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Sound(clip);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Sound(clip, volume);

		// A sound heard at other than full volume prints its volume too.
		static void Sound(AudioClip clip, float volume = 1) =>
			Engine.Print("sound " + clip?.name + (volume == 1 ? "" : " volume=" + volume.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)));
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}
