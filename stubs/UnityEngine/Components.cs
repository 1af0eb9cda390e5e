// Stand-in for Unity 4's built-in components and assets, plain but running: they keep the state
// they are given; AudioSource.Play prints what would be heard and Animation fires its clips' events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	/// <summary>
	/// A plain class here, not an Object as in Unity, so it has no name and none of Object's null
	/// and bool rules.
	/// </summary>
	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// A plain field, unlike Unity, where the first read of renderer.material gives this
		/// renderer its own copy of the material.
		/// </summary>
		public Material material = new Material();

		internal override Component Copy()
		{
			Renderer r = (Renderer)base.Copy();
			r.material = new Material { mainTexture = material.mainTexture };
			return r;
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Fixed, unlike Unity's camera aspect, which follows the screen's width and height.
		/// </summary>
		public float aspect = 1.5f;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		internal virtual Vector3 Size() { return Vector3.zero; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Size() { return size; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;

		public void Play()
		{
			if (clip && !mute)
				Debug.Log("[sound] " + clip.name);
		}
	}

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public sealed class AnimationClip : Object
	{
		public float length;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent e) { events.Add(e); }
	}

	/// <summary>One clip plays at a time; each of its events is sent to the object when its time passes.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		string playing;
		float time;
		int plays;

		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }

		public bool Play(string animation)
		{
			if (!clips.ContainsKey(animation))
			{
				Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			playing = animation;
			time = 0;
			plays++;
			return true;
		}

		public bool IsPlaying(string animation) { return playing == animation; }

		internal void Advance(float dt)
		{
			if (playing == null || dt <= 0)
				return;
			AnimationClip clip = clips[playing];
			float from = time, to = time + dt;
			int play = plays;
			time = to;
			foreach (AnimationEvent e in clip.events.OrderBy(e => e.time).ToList())
			{
				if (e.time >= from && (e.time < to || (to >= clip.length && e.time <= clip.length)))
					gameObject.SendMessage(e.functionName);
				if (play != plays)
					return;
			}
			if (to >= clip.length)
				playing = null;
		}

		internal override Component Copy()
		{
			Animation a = (Animation)base.Copy();
			a.clips = new Dictionary<string, AnimationClip>(clips);
			return a;
		}
	}
}
