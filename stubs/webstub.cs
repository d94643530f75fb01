// Stand-in for the web hosts the program talks to: the offer pages, the image hosts and
// the program's own server. A small HTTP proxy on 127.0.0.1 (reached through http_proxy):
// "GET http://HOST/PATH" gets the file DIR/HOST/PATH as it is, anything else 404.
// It fetches nothing itself.  Usage: mono webstub.exe PORT DIR
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace webstub
{
    /// <summary>
    /// Listens on loopback only; one background thread accepts clients, and each connection gets a
    /// single reply on the thread pool and is then closed.
    /// </summary>
    public static class webstub
    {
        public static void Main(string[] args)
        {
            TcpListener listener = start(int.Parse(args[0]), args[1]);
            Console.WriteLine("webstub: " + listener.LocalEndpoint + " serves " + Path.GetFullPath(args[1]));
            Thread.Sleep(Timeout.Infinite);
        }

        public static TcpListener start(int port, string dir)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Thread accept = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        ThreadPool.QueueUserWorkItem(_ => answer(client, dir));
                    }
                }
                catch { } //listener stopped
            });
            accept.IsBackground = true;
            accept.Start();
            return listener;
        }

        static void answer(TcpClient client, string dir)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                string[] request = (readline(stream) ?? "").Split(' ');
                int length = 0;
                string line;
                while ((line = readline(stream)) != null && line != "")
                {
                    if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    {
                        length = int.Parse(line.Substring(15).Trim());
                    }
                }
                // Any request body is read and discarded.
                for (int i = 0; i < length && stream.ReadByte() >= 0; i++) { }
                byte[] body = null;
                Uri uri;
                if (request.Length == 3 && request[0] == "GET" && Uri.TryCreate(request[1], UriKind.Absolute, out uri) && uri.Scheme == "http")
                {
                    string file = Path.Combine(dir, uri.Host, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/'));
                    if (File.Exists(file))
                    {
                        body = File.ReadAllBytes(file);
                    }
                }
                string status = body != null ? "200 OK" : "404 Not Found";
                if (body == null) { body = new byte[0]; }
                Console.WriteLine("webstub: " + string.Join(" ", request) + " -> " + status);
                // Unlike real hosts, replies carry no Content-Type and always close the
                // connection.
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
        }

        static string readline(NetworkStream stream)
        {
            StringBuilder sb = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r') { sb.Append((char)b); }
            }
            return (b < 0 && sb.Length == 0) ? null : sb.ToString();
        }
    }
}
