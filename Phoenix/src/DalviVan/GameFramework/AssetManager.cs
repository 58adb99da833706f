/*
 * Contract for reading files out of asset bundles, either by bundle name and file path or by
 * AssetPath, as streams, bytes, text or Unity text assets. It also lists a bundle's asset names
 * and reports a bundle's download state through CheckAssetBundle. PrepareAssetBundle returns a
 * Unity WWW request, and OpenAssetAsync starts asynchronous asset loads.
 */
using System;
using System.IO;
using DalviVan;
using UnityEngine;

namespace DalviVan.GameFramework
{
	/// <summary>
	/// Loaded is Downloaded under the name the loader reads: the bundle is in memory.
	/// </summary>
	public enum CheckAssetBundleResult
	{
		NotStarted,
		Downloaded,
		DownloadInProgress,
		Error,
		/// <summary>
		/// Loaded shares value 1 with Downloaded, so a switch cannot list both as separate case
		/// labels.
		/// </summary>
		Loaded = Downloaded
	}

	public interface IFileSystem
	{
		Stream OpenFile(string bundleName, string filePath);

		byte[] ReadAllBytes(string bundleName, string filePath);

		string ReadAllText(string bundleName, string filePath);

		T OpenTextAsset<T>(string bundleName, string filePath) where T : UnityEngine.Object;

		/// <summary>
		/// These AssetPath overloads match the four bundle-name-and-path reads above.
		/// </summary>
		Stream OpenFile(AssetPath path);

		byte[] ReadAllBytes(AssetPath path);

		string ReadAllText(AssetPath path);

		T OpenTextAsset<T>(AssetPath path) where T : UnityEngine.Object;

		string[] GetAllAssetNames(string bundle);

		void Tick();

		object DeserializeProtobuf(byte[] data, Type t);

		CheckAssetBundleResult CheckAssetBundle(string bundleName);

		WWW PrepareAssetBundle(string bundleName);

		AsyncOperation OpenAssetAsync<T>(string bundleName, string filePath) where T : UnityEngine.Object;

		AsyncOperation OpenAssetAsync<T>(AssetPath path) where T : UnityEngine.Object;
	}
}
