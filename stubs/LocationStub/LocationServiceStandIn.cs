// A STAND-IN FOR THE IP LOCATION WEB SERVICE, NOT THE SERVICE. A plain HTTP server on 127.0.0.1 (default port 5040)
// for NetworkLib.GetLocationInformation, whose LocationServiceAddress setting is pointed at
// http://127.0.0.1:5040/v3/ip-city/?key=YOUR_API_KEY. Every GET is answered with one semicolon-separated line:
//   OK;;<caller ip>;<country code>;<country>;<province>;<city>;<zip>;<lat>;<long>;<time zone>
// where the location is picked from the small table below by the caller's address (sum of its bytes).
// A request whose key is empty gets the short reply ERROR;Invalid API key.;<caller ip>
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Threading;

namespace LocationStub
{
    public class LocationServiceStandIn
    {
        static readonly string[][] Table =
        {
            new[] { "GR", "Greece", "Attiki", "Athens", "10431", "37.9838", "23.7275", "+02:00" },
            new[] { "DE", "Germany", "Bayern", "Munich", "80331", "48.1371", "11.5754", "+01:00" },
            new[] { "IT", "Italy", "Lazio", "Rome", "00118", "41.8919", "12.5113", "+01:00" },
            new[] { "FR", "France", "Ile-de-France", "Paris", "75001", "48.8534", "2.3488", "+01:00" },
            new[] { "ES", "Spain", "Madrid", "Madrid", "28001", "40.4165", "-3.7026", "+01:00" },
        };

        TcpListener Listener;

        public int Start(int port = 5040)
        {
            Listener = new TcpListener(IPAddress.Loopback, port);
            Listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
            return ((IPEndPoint)Listener.LocalEndpoint).Port;
        }

        public void Stop()
        {
            Listener.Stop();
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = Listener.AcceptTcpClient();
                    new Thread(() => Answer(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // Stop closes the listener.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        void Answer(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string requestLine = reader.ReadLine() ?? "";
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                    // headers are not used
                }
                IPAddress caller = ((IPEndPoint)client.Client.RemoteEndPoint).Address;
                string body = Reply(requestLine, caller);
                byte[] content = Encoding.ASCII.GetBytes(body);
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(content, 0, content.Length);
            }
        }

        static string Reply(string requestLine, IPAddress caller)
        {
            // "GET /v3/ip-city/?key=... HTTP/1.1": the key is the text after "key=" up to the next '&' or ' '.
            string[] parts = requestLine.Split(' ');
            string target = parts.Length > 1 ? parts[1] : "";
            int k = target.IndexOf("key=", StringComparison.Ordinal);
            string key = k < 0 ? "" : target.Substring(k + 4).Split('&')[0];
            if (key.Length == 0)
            {
                return "ERROR;Invalid API key.;" + caller;
            }
            string[] row = Table[caller.GetAddressBytes().Sum(b => b) % Table.Length];
            return "OK;;" + caller + ";" + string.Join(";", row);
        }

        static void Main(string[] args)
        {
            LocationServiceStandIn stub = new LocationServiceStandIn();
            int port = stub.Start(args.Length > 0 ? int.Parse(args[0]) : 5040);
            Console.WriteLine("Location service stand-in on http://127.0.0.1:" + port + "/v3/ip-city/?key=YOUR_API_KEY (Ctrl+C stops it)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
