// Stands in for the game's server: `dotnet run --project stubs/GameServer -- 127.0.0.1 <port>`.
using System;
using System.Threading;

static class Program
{
    static void Main(string[] args)
    {
        var server = new GameServer(args[0], int.Parse(args[1]));
        server.Start();
        Console.WriteLine("GameServer listening on " + args[0] + ":" + server.Port);
        Thread.Sleep(Timeout.Infinite);
    }
}
