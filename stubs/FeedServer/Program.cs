// Working stand-in of the forum's external feed script, which can't be had here: on 127.0.0.1:PORT
// it answers GET /external/get_feed.php?forumsid=N with FOLDER/N.xml. Clients reach it as their
// http proxy, so it also takes the absolute request line a proxy receives.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace FeedServer
{
    public static class Program
    {
        public static void Main(String[] args)
        {
            Start(int.Parse(args[0]), args[1]);
            Console.WriteLine("Feed server on 127.0.0.1:" + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Listens on 127.0.0.1:port (0 takes a free one) in the background; returns the port.
        /// </summary>
        public static int Start(int port, String folder)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() => { while (true) Answer(listener.AcceptTcpClient(), folder); }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        private static void Answer(TcpClient client, String folder)
        {
            using (client)
            {
                var stream = client.GetStream();
                var reader = new StreamReader(stream);
                var request = (reader.ReadLine() ?? "").Split(' ');
                while (!String.IsNullOrEmpty(reader.ReadLine())) { }

                String file = null;
                Uri uri;
                if (request.Length == 3 && request[0] == "GET" && Uri.TryCreate(new Uri("http://localhost"), request[1], out uri)
                    && uri.AbsolutePath == "/external/get_feed.php")
                {
                    file = Path.Combine(folder, HttpUtility.ParseQueryString(uri.Query)["forumsid"] + ".xml");
                }
                bool found = file != null && File.Exists(file);
                byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not Found");
                byte[] head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK\r\nContent-Type: text/xml" : "HTTP/1.1 404 Not Found\r\nContent-Type: text/plain")
                    + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(body, 0, body.Length);
            }
        }
    }
}
