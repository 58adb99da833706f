/*
 * Receives decompressed chunks from an HttpDownloaderDecompressor and notice that decompression
 * finished.
 */
namespace DalviVan.Utils
{
	public interface IHttpDownloaderDecompressorCallback
	{
		void DataDecompressed(HttpDownloaderDecompressor sender, int count, byte[] buff);
		void DecompressionFinished(HttpDownloaderDecompressor sender);
	}
}
