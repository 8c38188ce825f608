// A plain stand-in for the parts of Unity, its UI and its analytics service that the scripts call;
// it only lets them run outside the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using StbImageSharp;

namespace UnityEngine
{
	public class MonoBehaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			// Unlike Unity, which resumes a coroutine over later frames, this runs it to the end
			// before returning and ignores what it yields.
			while (routine.MoveNext())
			{
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Application
	{
		public static bool isEditor;

		public static void OpenURL(string url)
		{
			Console.WriteLine("Opening " + url);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public struct Vector2
	{
		public Vector2(float x, float y)
		{
		}
	}

	public struct Rect
	{
		public float width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public enum TextureFormat { DXT1 }

	public class Texture2D
	{
		public int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite
	{
		public Rect rect;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { rect = rect };
		}
	}

	public class WWW
	{
		byte[] bytes = new byte[0];

		public WWW(string url)
		{
			try
			{
				// Unlike Unity's WWW, the download blocks here, and a failure is only logged and
				// leaves the bytes empty.
				Uri uri = new Uri(url);
				bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : new HttpClient().GetByteArrayAsync(uri).GetAwaiter().GetResult();
			}
			catch (Exception e)
			{
				Debug.LogError(url + ": " + e.Message);
			}
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(bytes); }
		}

		public Texture2D texture
		{
			get
			{
				Texture2D measured = new Texture2D(0, 0, TextureFormat.DXT1, false);
				LoadImageIntoTexture(measured);
				return measured;
			}
		}

		public void LoadImageIntoTexture(Texture2D texture)
		{
			ImageResult image = ImageResult.FromMemory(bytes);
			texture.width = image.Width;
			texture.height = image.Height;
		}

		public void Dispose()
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Image
	{
		public Sprite sprite;
	}

	public class Text
	{
		public string text;
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Console.WriteLine("Analytics event " + customEventName + " " + string.Join(", ", eventData));
		}

		public static void SetUserId(string userId)
		{
			Console.WriteLine("Analytics user " + userId);
		}
	}
}
