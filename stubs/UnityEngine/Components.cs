// Stand-in for the Unity engine (UnityEngine): the components that only hold state for the game to
// read back (animation, animator, sound, particles, text, sprites, textures, UI image). Nothing is
// drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		public WrapMode wrapMode { get; set; }
	}

	public sealed class AnimationState
	{
		internal AnimationClip clip;

		public float speed { get; set; } = 1f;
	}

	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationClip clip { get; set; }
		public bool isPlaying { get; private set; }

		public void AddClip(AnimationClip clip, string newName)
		{
			clip.name = newName;
			states[newName] = new AnimationState { clip = clip };
		}

		public AnimationState this[string name]
		{
			get { AnimationState state; states.TryGetValue(name, out state); return state; }
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState state = this[name];
			return state == null ? null : state.clip;
		}

		/// <summary>
		/// isPlaying stays true until Stop. Unity clears it when a non-looping clip ends, but here
		/// no time passes within a clip.
		/// </summary>
		public bool Play()
		{
			isPlaying = clip != null;
			return isPlaying;
		}

		public void Stop() { isPlaying = false; }
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public int GetInteger(string name)
		{
			int value;
			integers.TryGetValue(name, out value);
			return value;
		}

		public void SetInteger(string name, int value) { integers[name] = value; }
	}

	public sealed class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// The source stays playing until Stop, whereas Unity's AudioSource stops by itself when a
		/// non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit { get; set; }
	}

	public sealed class TextMesh : Component
	{
		public string text { get; set; }
	}

	public sealed class SpriteRenderer : Component
	{
		public Color color { get; set; } = Color.white;
	}

	public class Texture : Object
	{
		public virtual int width { get { return 0; } }
		public virtual int height { get { return 0; } }
	}

	/// <summary>
	/// A blank texture of the given size.
	/// </summary>
	public sealed class Texture2D : Texture
	{
		readonly int w;
		readonly int h;

		public Texture2D(int width, int height) { w = width; h = height; }

		public override int width { get { return w; } }
		public override int height { get { return h; } }
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect };
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite { get; set; }
	}
}
