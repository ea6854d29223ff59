// Stand-in mail server base (not a product's code): a listener on 127.0.0.1 that serves each client on
// its own thread, one CRLF-ended ISO-8859-1 line at a time; SmtpServer and ImapServer speak their protocols on it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MailServer
{
    public abstract class LineServer : IDisposable
    {
        private readonly TcpListener listener;
        protected static readonly Encoding Latin = Encoding.GetEncoding("ISO-8859-1");

        protected LineServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        /// <summary>Called at the end of the subclass's constructor, once its own fields are set.</summary>
        protected void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                try { while (true) { TcpClient c = listener.AcceptTcpClient(); new Thread(() => Handle(c)) { IsBackground = true }.Start(); } }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public void Dispose() => listener.Stop();

        private void Handle(TcpClient client)
        {
            using (client)
            using (NetworkStream net = client.GetStream())
            {
                try { Serve(new Connection(net)); }
                catch (IOException) { }
            }
        }

        protected abstract void Serve(Connection connection);

        protected sealed class Connection
        {
            public readonly NetworkStream Net;
            public Connection(NetworkStream net) { Net = net; }

            public void Send(string line) { byte[] b = Latin.GetBytes(line + "\r\n"); Net.Write(b, 0, b.Length); }

            public string Read()
            {
                var sb = new StringBuilder();
                int ch;
                while ((ch = Net.ReadByte()) >= 0 && ch != '\n') if (ch != '\r') sb.Append((char)ch);
                return ch < 0 && sb.Length == 0 ? null : sb.ToString();
            }
        }
    }
}
