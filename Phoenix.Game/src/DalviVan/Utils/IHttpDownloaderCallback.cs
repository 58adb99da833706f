/*
 * Receives downloaded data chunks from an HttpDownloader and notice that the download finished.
 */
namespace DalviVan.Utils
{
	public interface IHttpDownloaderCallback
	{
		void DataReceived(HttpDownloader sender, int count, byte[] buff);
		void DownloadFinished(HttpDownloader sender);
	}
}
