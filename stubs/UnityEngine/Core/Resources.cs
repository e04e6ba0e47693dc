// Stand-in for UnityEngine (Unity engine): Resources, reading Application.dataPath/Resources (prefab JSON, text and bytes files; missing art becomes a blank placeholder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Serves Resources.Load and LoadAll from files under Application.dataPath/Resources, caching
	/// each loaded asset by file and kind; prefab files go through PrefabLoader.Build and text
	/// files become TextAssets.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
		static readonly string[] s_skip = { ".meta", ".cs" };

		internal static void ClearCache() { s_cache.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			string kind = KindOf(type);
			string file = kind == "art" ? null : Files(path).OrderBy(f => Kind(f) != "prefab").FirstOrDefault(f => Kind(f) == kind || kind == "any" && Kind(f) != "art");
			string key = (file ?? path).ToLowerInvariant() + "|" + (file != null ? Kind(file) : type.FullName);
			if (!s_cache.TryGetValue(key, out Object asset))
			{
				// Art types such as textures and audio always come back as a blank placeholder,
				// even when no file exists, where Unity loads the real asset or returns null; a
				// missing binary TextAsset likewise gives an empty one instead of null.
				asset = kind == "art" ? Placeholder(type, Path.GetFileName(path)) : file != null ? Read(file) : BinaryArt(type, path) ? new TextAsset(new byte[0]) { name = Path.GetFileName(path) } : null;
				if (asset != null) { asset.m_asset = true; s_cache[key] = asset; }
			}
			if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
			return asset != null && type.IsInstanceOfType(asset) ? asset : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			string dir = Locate(path);
			var list = new List<T>();
			IEnumerable<string> files = dir != null && Directory.Exists(dir) ? Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal) : Files(path);
			string root = Path.Combine(Application.dataPath, "Resources");
			foreach (string f in files)
			{
				if (s_skip.Contains(Path.GetExtension(f).ToLowerInvariant()) || Kind(f) != KindOf(typeof(T)) && KindOf(typeof(T)) != "any") continue;
				string rel = Path.ChangeExtension(Path.GetRelativePath(root, f), null).Replace('\\', '/');
				if (Load(rel, typeof(T)) is T t && !list.Contains(t)) list.Add(t);
			}
			return list.ToArray();
		}

		// 代用品: 要求された型の空のインスタンス (抽象型なら具体的な派生型)
		internal static Object Placeholder(Type type, string name)
		{
			Type t = type;
			if (t.IsAbstract || t == typeof(Object))
				t = type.Assembly.GetTypes().Where(x => !x.IsAbstract && type.IsAssignableFrom(x) && x.GetConstructor(Type.EmptyTypes) != null)
					.OrderBy(x => !x.Name.StartsWith(type.Name)).ThenBy(x => x.Name).FirstOrDefault() ?? typeof(Object);
			var o = (Object)Activator.CreateInstance(t, true);
			o.name = name;
			return o;
		}

		// "X.moc" / "X.mtn" のように名前に拡張子を持つ TextAsset は X.moc.bytes のバイナリ (Live2D のモデルやモーション): 無ければ空の代用品
		static bool BinaryArt(Type type, string path) { return type == typeof(TextAsset) && Path.GetExtension(path).Length > 1; }

		static string KindOf(Type type)
		{
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) return "prefab";
			if (type == typeof(TextAsset)) return "text";
			return type == typeof(Object) ? "any" : "art";
		}

		static readonly string[] s_art = { ".png", ".jpg", ".jpeg", ".psd", ".tga", ".bmp", ".gif", ".wav", ".mp3", ".ogg", ".mat", ".rendertexture", ".anim", ".controller" };
		static string Kind(string file)
		{
			string ext = Path.GetExtension(file).ToLowerInvariant();
			return ext == ".prefab" ? "prefab" : s_art.Contains(ext) ? "art" : "text";
		}

		static Object Read(string file)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			switch (Kind(file))
			{
				case "prefab":
					using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), PrefabLoader.Options))
						return PrefabLoader.Build(doc.RootElement, null, false, name, go => { go.m_asset = true; s_cache[file.ToLowerInvariant() + "|prefab"] = go; });
				case "text": return new TextAsset(File.ReadAllBytes(file)) { name = name };
				default: return null;
			}
		}

		// Resources からのパス (拡張子なし、大文字小文字を区別しない) に合うファイル
		static IEnumerable<string> Files(string path)
		{
			string dir = Locate(Path.GetDirectoryName(path.Replace('\\', '/')) ?? "");
			if (dir == null || !Directory.Exists(dir)) return Enumerable.Empty<string>();
			string n = Path.GetFileName(path);
			return Directory.GetFiles(dir).Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), n, StringComparison.OrdinalIgnoreCase) && !s_skip.Contains(Path.GetExtension(f).ToLowerInvariant()))
				.OrderBy(f => f, StringComparer.Ordinal);
		}

		static string Locate(string relDir)
		{
			string dir = Path.Combine(Application.dataPath, "Resources");
			foreach (string part in relDir.Split('/', StringSplitOptions.RemoveEmptyEntries))
			{
				if (!Directory.Exists(dir)) return null;
				string next = Path.Combine(dir, part);
				if (!Directory.Exists(next)) next = Directory.GetDirectories(dir).FirstOrDefault(d => string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase));
				if (next == null) return null;
				dir = next;
			}
			return dir;
		}
	}
}
