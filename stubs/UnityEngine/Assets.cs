// Stand-in for the Unity engine's assets and media: Resources (files under the Resources folder),
// TextAsset, AnimationClip, RuntimeAnimatorController, Texture, Texture2D, RenderTexture, AssetBundle,
// AudioClip, AudioSource and Camera. Not Unity: art and sound are blank placeholders.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>
		/// Loads the file at that path under Resources, whatever its extension, as the type asked for;
		/// null when there is none.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			string full = Path.Combine(Application.dataPath, "Resources", path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir))
			{
				return null;
			}
			string[] files = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
			if (files.Length == 0)
			{
				return null;
			}
			byte[] bytes = File.ReadAllBytes(files[0]);
			string name = Path.GetFileName(path);
			if (type == typeof(TextAsset))
			{
				return new TextAsset(name, bytes);
			}
			if (type == typeof(Texture) || type == typeof(Texture2D))
			{
				return Texture2D.FromBytes(name, bytes);
			}
			if (type == typeof(GameObject))
			{
				return new GameObject(name, false);
			}
			Object asset = (Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(GameObject));
		}

		public static void UnloadAsset(Object asset)
		{
			asset.destroyed = true;
		}
	}

	public class TextAsset : Object
	{
		public byte[] bytes;

		internal TextAsset(string name, byte[] bytes)
		{
			this.name = name;
			this.bytes = bytes;
		}

		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
	}

	public class AnimationClip : Object
	{
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// A PNG's size is read from its header; anything else gives the 8x8 texture Unity shows for
		/// data it can't read.
		/// </summary>
		internal static Texture2D FromBytes(string name, byte[] bytes)
		{
			Texture2D tex = new Texture2D(8, 8);
			tex.name = name;
			if (bytes != null && bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
			{
				tex.width = ReadInt(bytes, 16);
				tex.height = ReadInt(bytes, 20);
			}
			return tex;
		}

		static int ReadInt(byte[] b, int at)
		{
			return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>
	/// Made from downloaded bytes; what it holds is one blank object named after it.
	/// </summary>
	public class AssetBundle : Object
	{
		internal AssetBundle(string name)
		{
			this.name = name;
			mainAsset = new GameObject(name, false);
		}

		public Object mainAsset { get; private set; }

		public void Unload(bool unloadAllLoadedObjects)
		{
			destroyed = true;
			if (unloadAllLoadedObjects)
			{
				mainAsset.destroyed = true;
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("AudioSource " + name + " plays " + clip.name + " at volume " + volume);
		}
	}

	public class Camera : Behaviour
	{
		float _aspect = -1;

		public float orthographicSize = 5;
		public float fieldOfView = 60;

		/// <summary>
		/// The screen's aspect until one is set.
		/// </summary>
		public float aspect
		{
			get { return _aspect > 0 ? _aspect : (float)Screen.width / Screen.height; }
			set { _aspect = value; }
		}
	}
}
