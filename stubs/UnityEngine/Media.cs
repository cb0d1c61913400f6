// Engine stand-in: cameras, animation, sound, text, textures and GUI. Nothing is rendered or heard:
// what would be drawn or played is recorded, so the host can show it.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Texture2D : Object
	{
		public int width, height;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
		{
			played.Add(clip);
		}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
		internal List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt)
		{
			events.Add(evt);
		}
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1f;
		public float time;
	}

	// One clip plays at a time and loops, unless a clip is queued after it; a clip asked for by a name
	// it does not hold is made empty.
	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing, queued;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					AddClip(clip != null && clip.name == name ? clip : new AnimationClip { name = name }, name);
				return states[name];
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { name = newName, clip = clip };
		}

		public bool Play()
		{
			return Play(clip.name);
		}

		// The clip that already plays is not rewound; a queued clip is dropped.
		public bool Play(string animation)
		{
			queued = null;
			if (playing != this[animation])
			{
				playing = this[animation];
				playing.time = 0;
			}
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		// Starts once the playing clip reaches its end, or at once when none plays.
		public AnimationState PlayQueued(string animation)
		{
			if (playing == null)
				Play(animation);
			else
				queued = this[animation];
			return this[animation];
		}

		public void Stop()
		{
			playing = queued = null;
		}

		public bool IsPlaying(string name)
		{
			return playing != null && playing.name == name;
		}

		public IEnumerator GetEnumerator()
		{
			return states.Values.GetEnumerator();
		}

		internal void Advance(float deltaTime)
		{
			if (playing == null)
				return;
			AnimationState state = playing;
			float before = state.time;
			state.time += deltaTime * state.speed;
			AnimationEvent[] passed = state.clip.events.Where(e => before < e.time && e.time <= state.time).ToArray();
			if (state.time >= state.clip.length)
			{
				if (queued == null)
					state.time -= state.clip.length;
				else
				{
					playing = queued;
					playing.time = 0;
					queued = null;
				}
			}
			else if (state.time < 0)
				state.time += state.clip.length;
			foreach (AnimationEvent e in passed)
				gameObject.SendMessage(e.functionName);
		}
	}

	public static class GUI
	{
		public static int depth;
		// What OnGUI drew in the last frame.
		public static List<KeyValuePair<Rect, Texture2D>> drawn = new List<KeyValuePair<Rect, Texture2D>>();

		public static void DrawTexture(Rect position, Texture2D image)
		{
			drawn.Add(new KeyValuePair<Rect, Texture2D>(position, image));
		}
	}

	public static class Resources
	{
		public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		// Reads the size of a PNG from its header.
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (Engine.constructing)
				throw new InvalidOperationException("Load is not allowed in a MonoBehaviour constructor; call it in Awake or Start");
			string file = Path.Combine(folder, path + ".png");
			if (!File.Exists(file))
				return null;
			byte[] png = File.ReadAllBytes(file);
			return new Texture2D { name = Path.GetFileName(path), width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) };
		}
	}
}
