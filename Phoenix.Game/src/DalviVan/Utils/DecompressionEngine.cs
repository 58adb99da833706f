/*
 * Disposable decompressor that reports its uncompressed size and hands output chunks to a
 * callback.
 */
using System;

namespace DalviVan.Utils
{
	public delegate void IDecompressionEngineCallbackDelegate(int count, byte[] buffer);

	public interface IDecompressionEngine : IDisposable
	{
		int UncompressedSize { get; }
		byte[] Decompress(int count, byte[] buff, IDecompressionEngineCallbackDelegate callback);
	}
}
