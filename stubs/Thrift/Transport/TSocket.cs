// Stand-in for the Apache Thrift C# runtime (the library can't be had here).
using System.Net.Sockets;

namespace Thrift.Transport
{
    public class TSocket : TStreamTransport
    {
        private readonly string host;
        private readonly int port;
        private readonly int timeout;

        public TSocket(string host, int port, int timeout)
        {
            this.host = host;
            this.port = port;
            this.timeout = timeout;
        }

        /// <summary>
        /// This stays null until Open succeeds and again after Close; Thrift's TSocket creates its
        /// TcpClient in the constructor.
        /// </summary>
        public TcpClient TcpClient { get; private set; }

        public override bool IsOpen
        {
            get { return TcpClient != null && TcpClient.Connected; }
        }

        public override void Open()
        {
            if (IsOpen)
            {
                throw new TTransportException(TTransportException.ExceptionType.AlreadyOpen, "Socket already connected");
            }
            if (string.IsNullOrEmpty(host) || port <= 0)
            {
                throw new TTransportException(TTransportException.ExceptionType.NotOpen, "Cannot open without host and port");
            }
            var client = new TcpClient();
            client.ReceiveTimeout = client.SendTimeout = timeout;
            try
            {
                if (!client.ConnectAsync(host, port).Wait(timeout > 0 ? timeout : -1))
                {
                    throw new TTransportException(TTransportException.ExceptionType.TimedOut, "Connect timed out");
                }
            }
            catch (System.AggregateException e)
            {
                client.Close();
                throw new TTransportException(TTransportException.ExceptionType.NotOpen, e.InnerException.Message);
            }
            catch
            {
                client.Close();
                throw;
            }
            TcpClient = client;
            inputStream = client.GetStream();
            outputStream = client.GetStream();
        }

        public override void Close()
        {
            base.Close();
            if (TcpClient != null)
            {
                TcpClient.Close();
                TcpClient = null;
            }
        }
    }
}
