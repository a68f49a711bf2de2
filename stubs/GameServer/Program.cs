// Stand-in for the game's servers: the main server (q?k=lvldbmsg&para=KEY), its CDN (img/, bundles/)
// and the gift service (/gift?code=CODE), answered from the files of a data folder. A small HTTP/1.1
// server that takes requests through the HTTP proxy setting (whole URL in the request line) or by
// plain path. Not the real servers.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class GameServer
{
	/// <summary>
	/// Arguments: DATA PORT.
	/// </summary>
	public static void Main(string[] args)
	{
		TcpListener listener = Start(args[0], int.Parse(args[1]));
		Console.WriteLine("GameServer: serving " + args[0] + " on " + listener.LocalEndpoint);
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>
	/// Listens on 127.0.0.1:port (0 takes a free port) and serves each connection on its own thread
	/// until the listener stops.
	/// </summary>
	public static TcpListener Start(string dataDir, int port)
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
					Thread serve = new Thread(() => Serve(client, dataDir));
					serve.IsBackground = true;
					serve.Start();
				}
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		});
		accept.IsBackground = true;
		accept.Start();
		return listener;
	}

	static void Serve(TcpClient client, string dataDir)
	{
		try
		{
			using (client)
			{
				NetworkStream stream = client.GetStream();
				string head = "";
				while (!head.EndsWith("\r\n\r\n", StringComparison.Ordinal))
				{
					int b = stream.ReadByte();
					if (b < 0)
					{
						return;
					}
					head += (char)b;
				}
				string[] lines = head.Split("\r\n");
				string[] request = lines[0].Split(' ');
				int length = 0;
				foreach (string line in lines)
				{
					if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
					{
						length = int.Parse(line.Substring(15).Trim());
					}
				}
				byte[] body = new byte[length];
				stream.ReadExactly(body, 0, length);

				Uri uri = new Uri(new Uri("http://localhost"), request[1]);
				string path = Uri.UnescapeDataString(uri.AbsolutePath);
				string file;
				if (path.EndsWith("/q") && Param(uri.Query, "k") == "lvldbmsg")
				{
					file = Path.Combine(dataDir, Param(uri.Query, "para"));
				}
				else if (path == "/gift")
				{
					file = Path.Combine(dataDir, "gifts", Param(uri.Query, "code"));
				}
				else
				{
					file = Path.Combine(dataDir, path.TrimStart('/'));
				}

				bool found = File.Exists(file);
				byte[] data = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not Found");
				string status = found ? "200 OK" : "404 Not Found";
				Console.WriteLine("GameServer: " + request[0] + " " + request[1] + " " + status + (request[0] == "POST" ? " body: " + Encoding.UTF8.GetString(body) : ""));
				byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(reply, 0, reply.Length);
				stream.Write(data, 0, data.Length);
			}
		}
		catch (IOException)
		{
		}
	}

	/// <summary>
	/// The unescaped value of key in a query ("?a=1&b=2"), or "" when it is missing.
	/// </summary>
	static string Param(string query, string key)
	{
		foreach (string pair in query.TrimStart('?').Split('&'))
		{
			if (pair.StartsWith(key + "=", StringComparison.Ordinal))
			{
				return Uri.UnescapeDataString(pair.Substring(key.Length + 1).Replace('+', ' '));
			}
		}
		return "";
	}
}
