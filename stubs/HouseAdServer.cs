// Stands in for the house ad server: on loopback, set as the HTTP proxy so the ad host's URLs reach it.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;

public static class HouseAdServer
{
	const string host = "http://ads.houseads.example/";
	static byte[] png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg==");
	static TcpListener listener;
	static int ads;

	public static void Start()
	{
		if (listener != null)
			return;
		listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		Task.Run(Serve);
	}

	static void Serve()
	{
		while (true) {
			using TcpClient client = listener.AcceptTcpClient();
			var stream = client.GetStream();
			var reader = new StreamReader(stream);
			var query = HttpUtility.ParseQueryString(reader.ReadLine().Split(' ', '?')[2]);
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			string zone = query["s"];
			byte[] body = zone == "" ? [] : zone == null ? png : Encoding.UTF8.GetBytes(query["givelink"] != null ? "http://advertiser.example/" + zone + "?ad=" + query["ad"]
				: "ad-vg-" + host + "click.php?s=" + zone + "&ad=" + ++ads + "-vg-" + host + "banner.png");
			stream.Write(Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + body.Length + "\r\n\r\n"));
			stream.Write(body);
		}
	}
}
