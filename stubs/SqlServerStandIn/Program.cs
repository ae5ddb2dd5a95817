// Stands in for Microsoft SQL Server: listens on 127.0.0.1 and serves each database from a SQLite file.
// Usage: dotnet SqlServerStandIn.dll [port] [data folder]; port defaults to 1433, the folder to the
// SQLSERVER_STANDIN_DATA environment variable or ./sqlserver-standin-data. SQLSERVER_STANDIN_TRACE=1 logs
// each request and the SQLite text it runs to standard error.
using System.Net;
using System.Net.Sockets;

namespace SqlServerStandIn;

static class Program
{
    static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
        string dir = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("SQLSERVER_STANDIN_DATA") ?? Path.Combine(Environment.CurrentDirectory, "sqlserver-standin-data");
        var server = new Server(Path.GetFullPath(dir));
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, data in {server.DataDir}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => new Session(server, client).Run()) { IsBackground = true }.Start();
        }
    }
}
