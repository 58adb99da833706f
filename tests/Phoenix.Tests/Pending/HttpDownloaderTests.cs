using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DalviVan.Utils;
using Xunit;

namespace Phoenix.Tests
{
    public class HttpDownloaderTests
    {
        // xors every byte with 1 so the test sees the data went through the engine
        private class XorEngine : IDecompressionEngine
        {
            public int UncompressedSize { get { return 0; } }

            public byte[] Decompress(int count, byte[] buff, IDecompressionEngineCallbackDelegate callback)
            {
                byte[] output = new byte[count];
                for (int i = 0; i < count; ++i)
                {
                    output[i] = (byte)(buff[i] ^ 1);
                }
                callback(count, output);
                return output;
            }

            public void Dispose()
            {
            }
        }

        private class Receiver : IHttpDownloaderDecompressorCallback
        {
            public MemoryStream Data = new MemoryStream();
            public ManualResetEventSlim Finished = new ManualResetEventSlim();

            public void DataDecompressed(HttpDownloaderDecompressor sender, int count, byte[] buff)
            {
                Data.Write(buff, 0, count);
            }

            public void DecompressionFinished(HttpDownloaderDecompressor sender)
            {
                Finished.Set();
            }
        }

        [Fact]
        public void DownloadedBodyComesOutOfTheEngineInOrder()
        {
            byte[] body = new byte[200000];
            for (int i = 0; i < body.Length; ++i)
            {
                body[i] = (byte)i;
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task server = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(header, 0, header.Length);
                    stream.Write(body, 0, body.Length);
                }
            });

            Receiver receiver = new Receiver();
            new HttpDownloaderDecompressor("http://localhost:" + port + "/bundle", new XorEngine(), receiver).Start();

            Assert.True(receiver.Finished.Wait(10000));
            byte[] received = receiver.Data.ToArray();
            Assert.Equal(body.Length, received.Length);
            for (int i = 0; i < body.Length; ++i)
            {
                Assert.Equal((byte)(body[i] ^ 1), received[i]);
            }
            server.Wait();
            listener.Stop();
        }
    }
}
