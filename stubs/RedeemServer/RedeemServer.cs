// Stand-in for the redeem-code server (codes.example/code/exchange.php), which cannot be had here.
// It listens on 127.0.0.1, and the game reaches it through the http_proxy setting. Codes come from
// a small file, one "CODE TYPE ITEMS" a line, the items as "itemId:num|itemId:num".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

public class RedeemServer
{
    private readonly Dictionary<string, string[]> _codes;
    private readonly HashSet<string> _usedCodes = new HashSet<string>();
    private readonly HashSet<string> _redeemedTypes = new HashSet<string>();
    private readonly TcpListener _listener;

    public RedeemServer(int port, string codesFile)
    {
        _codes = File.ReadLines(codesFile).Select(line => line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            .Where(fields => fields.Length == 3).ToDictionary(fields => fields[0]);
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
        _ = Serve();
    }

    public int Port { get; }

    public static void Main(string[] args)
    {
        var server = new RedeemServer(args.Length > 0 ? int.Parse(args[0]) : 8080,
            args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "codes.txt"));
        Console.WriteLine("redeem server on 127.0.0.1:" + server.Port);
        Thread.Sleep(Timeout.Infinite);
    }

    private async Task Serve()
    {
        while (true)
        {
            using (var client = await _listener.AcceptTcpClientAsync())
            {
                var stream = client.GetStream();
                var reader = new StreamReader(stream);
                var target = (await reader.ReadLineAsync())?.Split(' ')[1];
                while (!string.IsNullOrEmpty(await reader.ReadLineAsync()))
                {
                }
                var body = Encoding.UTF8.GetBytes(Answer(target));
                var head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " +
                                                   body.Length + "\r\nConnection: close\r\n\r\n");
                await stream.WriteAsync(head.Concat(body).ToArray());
            }
        }
    }

    // 0 and the code's items; 100 an unknown code; 101 a code already used; 102 this uid has
    // redeemed a code of the same type.
    private string Answer(string target)
    {
        var query = HttpUtility.ParseQueryString(new Uri(new Uri("http://localhost"), target).Query);
        if (!_codes.TryGetValue(query["code"] ?? string.Empty, out var code))
        {
            return "{\"code\":100}";
        }
        if (_usedCodes.Contains(code[0]))
        {
            return "{\"code\":101}";
        }
        if (!_redeemedTypes.Add(query["uid"] + " " + code[1]))
        {
            return "{\"code\":102}";
        }
        _usedCodes.Add(code[0]);
        return "{\"code\":0,\"items\":\"" + code[2] + "\"}";
    }
}
