// Plain stand-in for the ad and push server that the scripts call by its host name: it answers the house-ad
// request, the banner image, the click and androidpush.php on 127.0.0.1, reached through http_proxy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

public static class AdServer
{
    /// <summary>The device codes that androidpush.php recorded.</summary>
    public static readonly List<string> DeviceCodes = new List<string>();
    public const string StorePage = "market://details?id=com.example.othergame";
    // A blank 1x1 PNG: the banner's placeholder art.
    static readonly byte[] Banner = System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");
    static TcpListener listener;

    /// <summary>Starts on the 127.0.0.1 port that http_proxy names, if it names one.</summary>
    public static void StartFromProxySetting()
    {
        var proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY");
        Uri uri;
        if (proxy != null && Uri.TryCreate(proxy, UriKind.Absolute, out uri) && uri.Host == "127.0.0.1") Start(uri.Port);
    }

    /// <summary>Listens on 127.0.0.1 (port 0: any free one) and gives back the port.</summary>
    public static int Start(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    static void Serve()
    {
        while (true)
        {
            TcpClient client;
            try { client = listener.AcceptTcpClient(); } catch { return; }
            using (client)
            {
                try { Answer(client.GetStream()); } catch (IOException) { }
            }
        }
    }

    static void Answer(NetworkStream stream)
    {
        var reader = new StreamReader(stream, Encoding.ASCII);
        var request = (reader.ReadLine() ?? "").Split(' ');
        string header;
        while (!string.IsNullOrEmpty(header = reader.ReadLine())) { }
        var url = request.Length > 1 ? request[1] : "/";
        var uri = new Uri(url.StartsWith("/") ? "http://" + vgHost + url : url);
        var query = System.Web.HttpUtility.ParseQueryString(uri.Query);
        string baseUrl = uri.GetLeftPart(UriPartial.Authority);
        byte[] body;
        string type = "text/plain";
        switch (uri.AbsolutePath)
        {
            case "/md.request.php":
                body = Encoding.UTF8.GetBytes("ad-vg-" + baseUrl + "/click.php?ad=1-vg-" + baseUrl + "/banner.png");
                break;
            case "/banner.png":
                body = Banner; type = "image/png";
                break;
            case "/click.php":
                body = Encoding.UTF8.GetBytes(query["givelink"] == "1" ? StorePage : "");
                break;
            case "/androidpush.php":
                lock (DeviceCodes) DeviceCodes.Add(query["savedevicecode"]);
                body = Encoding.UTF8.GetBytes("saved");
                break;
            default:
                Write(stream, "404 Not Found", "text/plain", new byte[0]);
                return;
        }
        Write(stream, "200 OK", type, body);
    }

    static string vgHost { get { return new Uri(vg_interstitial.houseadslink).Host; } }

    static void Write(Stream stream, string status, string type, byte[] body)
    {
        var head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
        stream.Write(head, 0, head.Length);
        stream.Write(body, 0, body.Length);
    }
}
