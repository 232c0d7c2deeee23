// Stand-in for the game's ad and score server. It listens on 127.0.0.1 and is reached as an HTTP
// proxy (http_proxy=http://127.0.0.1:PORT), so no URL in the game changes. It answers
// /ads/all.html and /ads/ads_quit_link.html from the files in its folder, which a user can edit,
// and answers and prints every other request (the menu's score reports).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public class AdServer
{
	readonly string folder;
	readonly TcpListener listener;

	public AdServer(string folder, int port)
	{
		this.folder = folder;
		listener = new TcpListener(IPAddress.Loopback, port);
	}

	/// <summary>Starts serving in the background and returns the port.</summary>
	public int Start()
	{
		listener.Start();
		Task.Run(async () =>
		{
			while (true)
				_ = Serve(await listener.AcceptTcpClientAsync());
		});
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	async Task Serve(TcpClient client)
	{
		using (client)
		{
			var stream = client.GetStream();
			var reader = new StreamReader(stream, Encoding.ASCII);
			string request = await reader.ReadLineAsync() ?? "";
			while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
			string url = request.Split(' ').Length > 1 ? request.Split(' ')[1] : "/";
			string file = Path.GetFileName(new Uri(new Uri("http://localhost/"), url).AbsolutePath);
			string body = "ok";
			if (file == "all.html" || file == "ads_quit_link.html")
				body = File.ReadAllText(Path.Combine(folder, file));
			else
				Console.WriteLine("request: " + url);
			byte[] content = Encoding.UTF8.GetBytes(body);
			byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/html\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
			await stream.WriteAsync(head);
			await stream.WriteAsync(content);
		}
	}

	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		string folder = Path.Combine(AppContext.BaseDirectory, "ads");
		new AdServer(folder, port).Start();
		Console.WriteLine("ad and score server on 127.0.0.1:" + port + ", ads from " + folder);
		Task.Delay(-1).Wait();
	}
}
