// Stand-in for the channel-list web server (www.channels.example), which can't be had here.
// It listens on 127.0.0.1 at the port given and answers each GET with the file named by the last
// segment of the requested path, from the folder given (404 when there is none). The program
// reaches it as its web proxy: http_proxy=http://127.0.0.1:PORT.
// Usage: mono ChannelServer.exe PORT FOLDER
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ChannelServer
{
    public class ChannelServer
    {
        private readonly TcpListener listener;
        private readonly string folder;

        public ChannelServer(int port, string folder)
        {
            this.folder = folder;
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public static void Main(string[] args)
        {
            new ChannelServer(int.Parse(args[0]), args[1]).Start();
            Console.WriteLine("Channel server on 127.0.0.1:" + args[0] + ", files from " + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                        Answer(client.GetStream());
                }
            }
            catch (SocketException)
            {
                // Stop() ends the accept.
            }
        }

        private void Answer(NetworkStream stream)
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            string[] request = (reader.ReadLine() ?? "").Split(' ');
            string line;
            while (!string.IsNullOrEmpty(line = reader.ReadLine()))
            {
            }
            string target = request.Length > 1 ? request[1].Split('?')[0] : "";
            string file = Path.Combine(folder, target.Substring(target.LastIndexOf('/') + 1));
            byte[] body = Encoding.ASCII.GetBytes("Not found");
            string status = "404 Not Found";
            if (request[0] == "GET" && target.LastIndexOf('/') < target.Length - 1 && File.Exists(file))
            {
                body = File.ReadAllBytes(file);
                status = "200 OK";
            }
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 " + status + "\r\nContent-Type: text/xml\r\nContent-Length: "
                + body.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
            Console.WriteLine(request[0] + " " + target + " " + status);
        }
    }
}
