namespace DalviVan.Utils
{
	/// <summary>
	/// Downloads a URL and decompresses it on the fly: every received chunk goes through the
	/// decompression engine, whose output chunks are handed to the callback.
	/// </summary>
	public class HttpDownloaderDecompressor : IHttpDownloaderCallback
	{
		private HttpDownloader m_downloader;
		private IDecompressionEngine m_decompressionEngine;
		private IHttpDownloaderDecompressorCallback m_callback;

		public HttpDownloaderDecompressor(string url, IDecompressionEngine decompressionEngine, IHttpDownloaderDecompressorCallback callback)
		{
			m_decompressionEngine = decompressionEngine;
			m_callback = callback;
			m_downloader = new HttpDownloader(url, this);
		}

		public void Start()
		{
			m_downloader.Start();
		}

		public void DataReceived(HttpDownloader sender, int count, byte[] buff)
		{
			m_decompressionEngine.Decompress(count, buff, OnDataDecompressed);
		}

		public void DownloadFinished(HttpDownloader sender)
		{
			m_callback.DecompressionFinished(this);
		}

		private void OnDataDecompressed(int count, byte[] buffer)
		{
			m_callback.DataDecompressed(this, count, buffer);
		}
	}
}
