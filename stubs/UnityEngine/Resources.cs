// Stand-in for UnityEngine.Resources and TextAsset (Unity engine): text files from the Resources folder beside the program,
// prefabs that the host registered, and blank placeholders for art, one object for each name.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static Dictionary<string, Object> s_Registered = new Dictionary<string, Object>();
		static Dictionary<string, Object> s_Placeholders = new Dictionary<string, Object>();

		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static void Register(string path, Object asset) { s_Registered[path] = asset; }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			Object asset;
			if (s_Registered.TryGetValue(path, out asset))
			{
				if (type.IsInstanceOfType(asset)) return asset;
				if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
				return null;
			}
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				foreach (string ext in new[] { ".txt", ".xml", ".json", ".bytes", ".csv", "" })
				{
					string file = Path.Combine(Folder, path + ext);
					if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
				}
				if (type == typeof(TextAsset)) return null;
			}
			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type.IsAbstract) return null;
			Object placeholder;
			if (s_Placeholders.TryGetValue(type.FullName + ":" + path, out placeholder)) return placeholder;
			// A missing asset of any other type gives a blank object built by its parameterless
			// constructor, one shared object for each type and path, where Unity's Resources.Load
			// gives null.
			placeholder = (Object)Activator.CreateInstance(type, true);
			placeholder.name = Path.GetFileName(path);
			s_Placeholders[type.FullName + ":" + path] = placeholder;
			return placeholder;
		}

		/// <summary>
		/// Frees nothing and returns null, where Unity returns an AsyncOperation that tracks the
		/// unload.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return null; }
	}

	public class TextAsset : Object
	{
		string m_Text;
		public TextAsset() : this(string.Empty) { }
		public TextAsset(string text) { m_Text = text; }
		public string text { get { return m_Text; } }
		/// <summary>
		/// The bytes are the text re-encoded as UTF-8, not the raw file bytes Unity gives, so
		/// binary content in a .bytes file comes back changed.
		/// </summary>
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(m_Text); } }
	}
}
