// Stand-in for the game's server: `dotnet run --project stubs/GameServer` serves at the LOCAL entry of FirstSceneInitializer.Hosts until Ctrl+C.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string host = FirstSceneInitializer.Hosts["LOCAL"];
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            using (var server = new Server(int.Parse(host.Split(':')[1])))
            {
                server.Start();
                Console.WriteLine("game server at " + host + ", public key in " + server.PublicKeyPath);
                stop.WaitOne();
            }
            return 0;
        }
    }
}
