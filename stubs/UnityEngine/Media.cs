// Stands in for the Unity engine's animation, sound, text mesh, texture, sprite and WWW download.
// It is not the Unity engine: nothing is drawn or heard; each keeps the state that the game scripts read.
using System;
using System.Buffers.Binary;
using System.Net.Http;

namespace UnityEngine
{
	/// <summary>
	/// The clip last started is the one playing.
	/// </summary>
	public class Animation : Behaviour
	{
		private string Clip;

		public bool isPlaying
		{
			get { return Clip != null; }
		}

		public void Play ()
		{
			Play("");
		}

		public void Play (string animation)
		{
			Clip = animation;
		}

		public void Blend (string animation)
		{
			Play(animation);
		}

		public void CrossFade (string animation)
		{
			Play(animation);
		}

		public bool IsPlaying (string name)
		{
			return Clip == name;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color;
	}

	public class Texture2D : Object
	{
		public int width { get; }
		public int height { get; }

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
		public Rect rect { get; private set; }

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { rect = rect };
		}
	}

	/// <summary>
	/// A real HTTP GET, done when constructed: error is null on success, else the failure's message.
	/// </summary>
	public class WWW
	{
		private static readonly HttpClient Client = new HttpClient();
		public byte[] bytes { get; }
		public string error { get; }

		public WWW (string url)
		{
			try
			{
				bytes = Client.GetByteArrayAsync(url).GetAwaiter().GetResult();
			}
			catch (Exception Failure)
			{
				error = Failure.Message;
			}
		}

		public bool isDone
		{
			get { return true; }
		}

		public float progress
		{
			get { return 1; }
		}

		/// <summary>
		/// A texture of the size that the PNG header of bytes gives.
		/// </summary>
		public Texture2D texture
		{
			get { return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20))); }
		}
	}
}
