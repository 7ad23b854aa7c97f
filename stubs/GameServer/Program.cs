// Stand-in for the game's server: `dotnet run --project stubs/GameServer` serves at the LOCAL entry of FirstSceneInitializer.Hosts until Ctrl+C.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Looked up by name, as the player does, because the class enters the build only once it compiles.
            Type initializer = Assembly.Load("Game").GetType("FirstSceneInitializer");
            if (initializer == null)
            {
                Console.Error.WriteLine("class FirstSceneInitializer is not in the build yet, so its LOCAL host is unknown");
                return 1;
            }
            var hosts = (Dictionary<string, string>)initializer.GetField("Hosts").GetValue(null);
            int port = int.Parse(hosts["LOCAL"].Split(':')[1]);

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            using (var server = new Server(port))
            {
                server.Start();
                Console.WriteLine("game server at " + hosts["LOCAL"] + ", public key in " + server.PublicKeyPath);
                stop.WaitOne();
            }
            return 0;
        }
    }
}
