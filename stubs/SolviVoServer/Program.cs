// Stand-in for the SolviVo document server: the console program that starts it.
//   mono SolviVoServer.exe --port 8080 --apikey KEY [--apikey KEY2 ...] [--seed FOLDER]
using System;
using System.Collections.Generic;
using System.Threading;

namespace SolviVoServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8080;
            List<string> apiKeys = new List<string>();
            string seed = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--apikey": apiKeys.Add(args[i + 1]); break;
                    case "--seed": seed = args[i + 1]; break;
                    default:
                        Console.Error.WriteLine("usage: SolviVoServer.exe --port N --apikey KEY [--apikey KEY ...] [--seed FOLDER]");
                        return 1;
                }
            }
            using (Server server = new Server(port, apiKeys, seed))
            {
                server.Start();
                Console.WriteLine("SolviVo server stand-in listening on " + server.BaseUrl + " with " + apiKeys.Count + " API key(s)");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
