using System;
using System.IO;
using System.Net.Http;
using System.Threading;

namespace DalviVan.Utils
{
	/// <summary>
	/// Downloads a URL on a worker thread and hands every received chunk to the callback as it
	/// arrives; DownloadFinished follows the last chunk. A failed download is logged and not
	/// reported as finished.
	/// </summary>
	public class HttpDownloader
	{
		private const int BUFFER_SIZE = 64 * 1024;

		private static readonly HttpClient s_httpClient = new HttpClient();

		private string m_url;
		private IHttpDownloaderCallback m_callback;
		private Thread m_thread;

		public HttpDownloader(string url, IHttpDownloaderCallback callback)
		{
			m_url = url;
			m_callback = callback;
		}

		public void Start()
		{
			m_thread = new Thread(Download);
			m_thread.Name = "HttpDownloader";
			m_thread.IsBackground = true;
			m_thread.Start();
		}

		private void Download()
		{
			try
			{
				using (HttpResponseMessage response = s_httpClient.GetAsync(m_url, HttpCompletionOption.ResponseHeadersRead).Result)
				{
					response.EnsureSuccessStatusCode();
					using (Stream stream = response.Content.ReadAsStreamAsync().Result)
					{
						byte[] buffer = new byte[BUFFER_SIZE];
						int count;
						while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
						{
							m_callback.DataReceived(this, count, buffer);
						}
					}
				}
			}
			catch (Exception e)
			{
				PhoenixLog.LogError("Download of " + m_url + " failed: " + e.Message);
				return;
			}

			m_callback.DownloadFinished(this);
		}
	}
}
