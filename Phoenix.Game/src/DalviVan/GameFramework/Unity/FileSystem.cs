/*
 * Serves game assets either from Unity Resources, when no bundle name is given, or from asset
 * bundles named in a JSON game setting. It also tracks which bundles are loaded, who holds them
 * and when they expire. The constructor parses the setting into a name lookup. CheckAssetBundle
 * and PrepareAssetBundle load a bundle or start reading it, and each adds a loader reference to
 * its cache entry. The read methods only use bundles already in that cache. RemoveAsyncReference
 * drops an entry when its last reference is released, and Tick unloads unreferenced entries once
 * their timer runs out.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Phoenix;
using Newtonsoft.Json;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DalviVan.GameFramework.Unity
{
	public class FileSystem : IFileSystem
	{
		/// <summary>
		/// Left null when the setting is empty or deserializes to null.
		/// </summary>
		private List<BundleInfo> m_bundleInfo;
		public const bool BUNDLES_ENABLED = true;
		/// <summary>
		/// Only names in this lookup can be loaded by CheckAssetBundle or PrepareAssetBundle.
		/// </summary>
		private Dictionary<string, BundleInfo> m_bundleInfoCache = new Dictionary<string, BundleInfo>();
		/// <summary>
		/// The constructor replaces this with the dictionary it is given, so the initial empty
		/// dictionary is discarded.
		/// </summary>
		private Dictionary<string, BundleCacheEntry> m_loadedBundleCache = new Dictionary<string, BundleCacheEntry>();

		public FileSystem()
		{
			FileSystemConstruct(new Dictionary<string, BundleCacheEntry>());
		}

		/// <summary>
		/// The given dictionary is used itself rather than copied, so bundles already in it stay
		/// readable and every later change is seen by the caller.
		/// </summary>
		public FileSystem(Dictionary<string, BundleCacheEntry> bundleInfoCache)
		{
			FileSystemConstruct(bundleInfoCache);
		}

		private void FileSystemConstruct(Dictionary<string, BundleCacheEntry> bundleInfoCache)
		{
			m_loadedBundleCache = bundleInfoCache;

			//read bundle info
			string bundleInfoJSON = GameBase.GameSettings.GetString(SettingsKey.BUNDLE_INFO, "");
			// With no setting the lookup stays empty, so CheckAssetBundle returns NotStarted and
			// PrepareAssetBundle returns null for every name.
			if (!string.IsNullOrEmpty(bundleInfoJSON))
			{
				// TypeNameHandling.Auto makes Json.NET honour type names written into the JSON
				// where the actual type differs from the declared one.
				JsonSerializerSettings serializerSettings = new JsonSerializerSettings()
				{
					TypeNameHandling = TypeNameHandling.Auto
				};
				m_bundleInfo =
					(List<BundleInfo>) JsonConvert.DeserializeObject(bundleInfoJSON, typeof(List<BundleInfo>),
						serializerSettings);
				if (m_bundleInfo != null)
				{
					for (int i = 0; i < m_bundleInfo.Count; i++)
					{
						// When names repeat, the first entry is kept and later ones are ignored.
						if (!m_bundleInfoCache.ContainsKey(m_bundleInfo[i].Name))
							m_bundleInfoCache.Add(m_bundleInfo[i].Name, m_bundleInfo[i]);
					}
				}
			}
		}

		/// <summary>
		/// Pending WWW requests are disposed and bundles are unloaded with Unload(true), which also
		/// destroys assets loaded from them. "Common" is unloaded in a second pass, after every
		/// other bundle.
		/// </summary>
		public void UnloadAllBundles()
		{
			//unload all bundles except Common
			foreach (var bundleCacheEntry in m_loadedBundleCache)
			{
				if (bundleCacheEntry.Value.BundleWWW != null)
				{
					bundleCacheEntry.Value.BundleWWW.Dispose();
					bundleCacheEntry.Value.BundleWWW = null;
				}
				if (!bundleCacheEntry.Key.Equals("Common") && bundleCacheEntry.Value.Bundle != null)
					bundleCacheEntry.Value.Bundle.Unload(true);
			}

			//unload Common bundle
			foreach (var bundleCacheEntry in m_loadedBundleCache)
			{
				if (bundleCacheEntry.Key.Equals("Common") && bundleCacheEntry.Value.Bundle != null)
					bundleCacheEntry.Value.Bundle.Unload(true);
			}

			m_loadedBundleCache.Clear();
		}

		/// <summary>
		/// Returns null when the asset is missing, otherwise a stream over a copy of its bytes.
		/// </summary>
		public Stream OpenFile(string bundleName, string filePath)
		{
			byte[] buffer = ReadAllBytes(bundleName, filePath);
			return buffer == null ? null : new MemoryStream(buffer);
		}

		public byte[] ReadAllBytes(string bundleName, string filePath)
		{
			TextAsset ta = OpenTextAsset<TextAsset>(bundleName, filePath);
			if (ta == null)
			{
				return null;
			}
			else
			{
				return ta.bytes;
			}
		}

		public string ReadAllText(string bundleName, string filePath)
		{
			TextAsset ta = OpenTextAsset<TextAsset>(bundleName, filePath);
			if (ta == null) return null;
			return ta.text;
		}

		/// <summary>
		/// With no bundle name this loads from Resources. Otherwise the bundle must already be in
		/// the loaded cache, because no loading happens here, and a missing entry or bundle gives
		/// null. The path is lowercased first, so "Data/Items" is looked up as "data/items". If the
		/// asset has another type, the as-cast also gives null.
		/// </summary>
		public T OpenTextAsset<T>(string bundleName, string filePath) where T : UnityEngine.Object
		{
			if (string.IsNullOrEmpty(bundleName))
			{
				return Resources.Load<T>(filePath);
			}

			if (m_loadedBundleCache.ContainsKey(bundleName) == false)
				return null;

			BundleCacheEntry bundleCacheEntry = m_loadedBundleCache[bundleName];
			if ( bundleCacheEntry == null || bundleCacheEntry.Bundle == null )
				return null;

			string literal = filePath.ToLower();
			return bundleCacheEntry.Bundle.LoadAsset(literal) as T;
		}

		/// <summary>
		/// Returns null until the bundle has been loaded through CheckAssetBundle or
		/// PrepareAssetBundle.
		/// </summary>
		public string[] GetAllAssetNames( string bundle )
		{
			if (m_loadedBundleCache.ContainsKey(bundle) == false)
				return null;

			BundleCacheEntry bundleCacheEntry = m_loadedBundleCache[bundle];
			if ( bundleCacheEntry == null || bundleCacheEntry.Bundle == null )
				return null;

			return bundleCacheEntry.Bundle.GetAllAssetNames();
		}

		/// <summary>
		/// Returns a ResourceRequest or an AssetBundleRequest, which callers must cast to read the
		/// asset, or null if the bundle is not loaded.
		/// </summary>
		public AsyncOperation OpenAssetAsync<T>(string bundleName, string filePath) where T : UnityEngine.Object
		{
			if (string.IsNullOrEmpty(bundleName))
			{
				var assetBundleRequest = Resources.LoadAsync(filePath, typeof(T));
				return assetBundleRequest;
			}

			if (m_loadedBundleCache.ContainsKey(bundleName) == false)
				return null;

			var bundleCacheEntry = m_loadedBundleCache[bundleName];
			if (bundleCacheEntry == null || bundleCacheEntry.Bundle == null)
				return null;

			string literal = filePath.ToLower();
			// The bundle request is untyped, so T is not enforced on this path.
			var assetBundleRequestCustom = bundleCacheEntry.Bundle.LoadAssetAsync(literal);
			return assetBundleRequestCustom;
		}

		#region AssetPath methods

		/// <summary>
		/// A null path gives null; otherwise the call is forwarded with the path's bundle name and
		/// path.
		/// </summary>
		public Stream OpenFile(AssetPath path)
		{
			return path == null ? null : OpenFile(path.BundleName, path.Path);
		}

		public byte[] ReadAllBytes(AssetPath path)
		{
			return path == null ? null : ReadAllBytes(path.BundleName, path.Path);
		}

		public string ReadAllText(AssetPath path)
		{
			return path == null ? null : ReadAllText(path.BundleName, path.Path);
		}

		public T OpenTextAsset<T>(AssetPath path) where T : UnityEngine.Object
		{
			return path == null ? null : OpenTextAsset<T>(path.BundleName, path.Path);
		}

		public AsyncOperation OpenAssetAsync<T>(AssetPath path) where T : UnityEngine.Object
		{
			return path == null ? null : OpenAssetAsync<T>(path.BundleName, path.Path);
		}

		#endregion

		/// <summary>
		/// Entries with no loaders count down by frame time, and expired ones are unloaded with
		/// Unload(false), which keeps assets already loaded from them. At 60 fps, an entry with 3.0
		/// seconds left passes below zero after about 181 frames.
		/// </summary>
		public void Tick()
		{
			List<string> ls = new List<string>();
			foreach (var cacheEntry in m_loadedBundleCache)
			{
				// float.MaxValue exempts an entry from timed unloading, and entries whose bundle
				// has not arrived are skipped.
				if (cacheEntry.Value.TimeToUnload == float.MaxValue || cacheEntry.Value.Bundle == null) continue;
				if(cacheEntry.Value.AsyncLoadersRef <= 0)
					cacheEntry.Value.TimeToUnload -= Time.deltaTime;

				if(cacheEntry.Value.TimeToUnload < 0.0f)
					ls.Add(cacheEntry.Key);
			}

			// Removal happens after the loop because changing a Dictionary while enumerating it
			// throws.
			for(int i = 0; i < ls.Count; i++)
			{
				m_loadedBundleCache[ls[i]].Bundle.Unload(false);
				m_loadedBundleCache.Remove(ls[i]);
			}
		}

		#region AssetBundles loading async methods

		/// <summary>
		/// Polled to learn a bundle's state. A known bundle that is not cached is loaded
		/// synchronously from disk, given a 3-second timer and one loader reference. A cached entry
		/// reports Downloaded once it has a bundle, and while its WWW is pending it reports
		/// DownloadInProgress. When the WWW finishes, the bundle is taken, retried or reported as
		/// Error.
		/// </summary>
		public CheckAssetBundleResult CheckAssetBundle(string bundleName)
		{
			if (!m_loadedBundleCache.ContainsKey(bundleName))
			{
				if (m_bundleInfoCache.ContainsKey(bundleName))
				{
					BundleInfo b = m_bundleInfoCache[bundleName];
					AssetBundle bundle = AssetBundle.LoadFromFile(LauncherBehaviour.GetAssetBundlesPath() + b.Name + ".unity3d");
					if (bundle == null)
					{
						Debug.LogError("Cannot laod asset bundle from file: " + LauncherBehaviour.GetAssetBundlesPath() + b.Name + ".unity3d");
					}
					else
					{
						if (m_loadedBundleCache.ContainsKey(bundleName))
						{
							m_loadedBundleCache[bundleName].Bundle = bundle;
						}
						else
						{
							m_loadedBundleCache.Add(
								bundleName,
								new BundleCacheEntry
								{
									Bundle = bundle,
									TimeToUnload = 3.0f
								}
							);
						}
						// The caller now holds a reference and must release it with
						// RemoveAsyncReference.
						m_loadedBundleCache[bundleName].AsyncLoadersRef++;

						return CheckAssetBundleResult.Downloaded;
					}
				}

				// Also reached when the file load fails, after the error is logged.
				return CheckAssetBundleResult.NotStarted;
			}

			var bundleCacheEntry = m_loadedBundleCache[bundleName];
			if (bundleCacheEntry.Bundle != null)
			{
				return CheckAssetBundleResult.Downloaded;
			}

			if (bundleCacheEntry.BundleWWW != null)
			{
				if (bundleCacheEntry.BundleWWW.isDone)
				{
					if (string.IsNullOrEmpty(bundleCacheEntry.BundleWWW.error))
					{
						bundleCacheEntry.Bundle = bundleCacheEntry.BundleWWW.assetBundle;

						bundleCacheEntry.BundleWWW.Dispose();
						bundleCacheEntry.BundleWWW = null;

						GC.Collect();
						return CheckAssetBundleResult.Downloaded;
					}
					else
					{
						//Error during last try, retry
						if (bundleCacheEntry.DownloadTries > 0)
						{
							// PrepareAssetBundle sets tries to 3, so failures move it 3→2→1→0, and
							// the fourth failure takes the Error branch.
							--bundleCacheEntry.DownloadTries;
							PhoenixLog.LogWarning(string.Format("Retrying downloading bundle [{0}] from URL [{1}]", bundleName, bundleCacheEntry.BundleWWW.url));

							bundleCacheEntry.BundleWWW.Dispose();
							bundleCacheEntry.BundleWWW = null;

							BundleInfo b = m_bundleInfoCache[bundleName];
							bundleCacheEntry.BundleWWW =
								StartDownloadingBundleWithWWW(b);
							return CheckAssetBundleResult.DownloadInProgress;
						}
						else
						{
							PhoenixLog.LogError(string.Format("Bundle [{0}] from URL [{1}] not downloaded", bundleName,
								bundleCacheEntry.BundleWWW.url));
							bundleCacheEntry.BundleWWW.Dispose();
							bundleCacheEntry.BundleWWW = null;

							GC.Collect();
							// The failed try reports Error, so the loader releases its reference.
							// The entry, left with neither bundle nor WWW, reports NotStarted until
							// the last reference is released, which drops it.
							return CheckAssetBundleResult.Error;
						}
					}
				}
				return CheckAssetBundleResult.DownloadInProgress;
			}
			return CheckAssetBundleResult.NotStarted;
		}

		/// <summary>
		/// Unknown names and entries already at zero references are ignored, so the count never
		/// goes negative. At zero, the bundle is unloaded keeping its loaded assets, any WWW is
		/// disposed, and the entry is removed.
		/// </summary>
		internal void RemoveAsyncReference(string bundleName)
		{
			if (m_loadedBundleCache.ContainsKey(bundleName) && m_loadedBundleCache[bundleName].AsyncLoadersRef > 0)
			{
				--m_loadedBundleCache[bundleName].AsyncLoadersRef;
				if (m_loadedBundleCache[bundleName].AsyncLoadersRef <= 0)
				{
					if (m_loadedBundleCache[bundleName].Bundle != null)
						m_loadedBundleCache[bundleName].Bundle.Unload(false);
					if (m_loadedBundleCache[bundleName].BundleWWW != null)
					{
						m_loadedBundleCache[bundleName].BundleWWW.Dispose();
						m_loadedBundleCache[bundleName].BundleWWW = null;
					}
					m_loadedBundleCache.Remove(bundleName);
					GC.Collect();
				}
			}
		}


		public static WWW StartDownloadingBundleWithWWW(BundleInfo bi)
		{
			return new WWW(System.Uri.EscapeUriString("file:///" + LauncherBehaviour.GetAssetBundlesPath() + bi.Name + ".unity3d"));
		}

		/// <summary>
		/// Returns null for names missing from the bundle info. A download already in flight is
		/// shared. Otherwise a new WWW is started: an existing entry keeps its timer but has its
		/// tries reset to 3, and a new entry gets a 60-second timer. Each non-null return adds one
		/// loader reference.
		/// </summary>
		public WWW PrepareAssetBundle(string bundleName)
		{
			if (m_bundleInfoCache.ContainsKey(bundleName) == false)
				return null;

			if (m_loadedBundleCache.ContainsKey(bundleName) && m_loadedBundleCache[bundleName].BundleWWW != null)
			{
				m_loadedBundleCache[bundleName].AsyncLoadersRef++;
				return m_loadedBundleCache[bundleName].BundleWWW;
			}

			var www = StartDownloadingBundleWithWWW(m_bundleInfoCache[bundleName]);
			if (m_loadedBundleCache.ContainsKey(bundleName))
			{
				m_loadedBundleCache[bundleName].BundleWWW = www;
				m_loadedBundleCache[bundleName].DownloadTries = 3;
			}
			else
			{
				m_loadedBundleCache.Add(
					bundleName,
					new BundleCacheEntry
					{
						 BundleWWW = www,
						 DownloadTries = 3,
						 TimeToUnload = 60.0f
					}
				);
			}
			m_loadedBundleCache[bundleName].AsyncLoadersRef++;

			return www;
		}

		#endregion

		#region Async tasks

		private delegate void TaskDelegate();

		/// <summary>
		/// WaitForCompletion blocks its thread, checking every 30 ms, until another caller runs
		/// MarkAsFinished.
		/// </summary>
		private class Task
		{
			public TaskDelegate Delegate;
			private bool TaskFinished;

			public void WaitForCompletion()
			{
				while (!TaskFinished)
				{
					System.Threading.Thread.Sleep(30);
				}
			}

			public void MarkAsFinished()
			{
				TaskFinished = true;
			}
		}

		#endregion

		#region Protobuf

		/// <summary>
		/// The stream is opened read-only. Deserialization errors are logged and turn into a null
		/// result, but a null array makes the MemoryStream constructor throw before the try block.
		/// </summary>
		public object DeserializeProtobuf(byte[] data, System.Type t)
		{
            object result = null;
			using (MemoryStream ms = new MemoryStream(data, false))
			{
				PhoenixLibSerializer serializer = new PhoenixLibSerializer();
				try
				{
					result = serializer.Deserialize(ms, null, t);
				}
				catch (System.Exception e)
				{
					PhoenixLog.LogError("Error: Cannot deserialize protobuf [" + e.Message + "]");
					return null;
				}
			}
			return result;
		}
		#endregion
	}
}
