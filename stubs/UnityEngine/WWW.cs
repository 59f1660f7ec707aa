// Stand-in for Unity 4's WWW (a real GET over HttpClient, http and file URLs, with a cache by URL and
// version) and AssetBundle, read from the downloaded bytes in this stand-in's plain format: one asset a
// line, "GameObject Name" or "Texture2D Name"; the first line is the main asset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient Client = new HttpClient();
		/// <summary>
		/// The cache is a static dictionary that lasts only for the process, and Clear_Cache
		/// empties it. In Unity, LoadFromCacheOrDownload keeps bundles on disk between runs.
		/// </summary>
		static readonly Dictionary<string, byte[]> Cache = new Dictionary<string, byte[]>();
		readonly string Url;
		volatile bool Done;
		volatile float Progress;
		string Error;
		byte[] Bytes;
		AssetBundle Bundle;

		public WWW(string url) : this(url, null) { }
		WWW(string url, string cache_Key)
		{
			Url = url;
			byte[] cached;
			lock (Cache)
				if (cache_Key != null && Cache.TryGetValue(cache_Key, out cached)) { Bytes = cached; Progress = 1; Done = true; return; }
			Task.Run(() => Fetch(cache_Key));
		}

		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url, url + "#" + version); }

		async Task Fetch(string cache_Key)
		{
			try
			{
				Uri uri = new Uri(Url);
				if (uri.IsFile) Bytes = File.ReadAllBytes(uri.LocalPath);
				else
				{
					using (HttpResponseMessage r = await Client.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead))
					{
						if (!r.IsSuccessStatusCode) { Error = (int)r.StatusCode + " " + r.ReasonPhrase; return; }
						long total = r.Content.Headers.ContentLength ?? -1;
						MemoryStream m = new MemoryStream();
						using (Stream s = await r.Content.ReadAsStreamAsync())
						{
							byte[] buffer = new byte[8192];
							int n;
							while ((n = await s.ReadAsync(buffer, 0, buffer.Length)) > 0)
							{
								m.Write(buffer, 0, n);
								if (total > 0) Progress = Math.Min(0.99f, (float)m.Length / total);
							}
						}
						Bytes = m.ToArray();
					}
				}
				if (cache_Key != null) lock (Cache) Cache[cache_Key] = Bytes;
			}
			catch (Exception e)
			{
				Error = e.Message;
			}
			finally
			{
				Progress = 1;
				Done = true;
			}
		}

		public bool isDone { get { return Done; } }
		public float progress { get { return Progress; } }
		public string error { get { return Done ? Error : null; } }
		public AssetBundle assetBundle
		{
			get
			{
				if (Bundle == null && Done && Error == null && Bytes != null) Bundle = new AssetBundle(Bytes);
				return Bundle;
			}
		}
		/// <summary>
		/// This does nothing in this stub. Unity's Dispose aborts a download that is still running.
		/// </summary>
		public void Dispose() { }
		internal static void Clear_Cache() { lock (Cache) Cache.Clear(); }
	}

	public class AssetBundle : Object
	{
		readonly List<Object> Assets = new List<Object>();

		internal AssetBundle(byte[] bytes)
		{
			foreach (string line in Encoding.UTF8.GetString(bytes).Split('\n'))
			{
				string[] p = line.Trim().Split(new char[] { ' ' }, 2);
				if (p.Length != 2) continue;
				Object asset;
				if (p[0] == "GameObject")
				{
					GameObject g = new GameObject(p[1]);
					g.Prefab_Root = true;
					asset = g;
				}
				else if (p[0] == "Texture2D") asset = new Texture2D();
				else continue;
				asset.name = p[1];
				Assets.Add(asset);
			}
		}

		public Object mainAsset { get { return Assets.Count > 0 ? Assets[0] : null; } }
		public bool Contains(string name) { return Assets.Exists(a => a.name == name); }
		public Object Load(string name) { return Assets.Find(a => a.name == name); }
	}
}
