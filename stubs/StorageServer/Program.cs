// Part of the storage and account server stand-in (see Server.cs): the start.
//   mono bin/StorageServer.exe [--port N] [--data FOLDER] [--account name:password[:e-mail]]...
// Defaults: port 8642 (the port of the resource values), data folder StorageServerData beside
// the exe. Each --account adds or replaces an active, unpaid account in FOLDER/accounts.txt.
using System;
using System.IO;
using System.Threading;

namespace StorageServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = Server.DefaultPort;
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StorageServerData");
            var accounts = new System.Collections.Generic.List<string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    case "--account": accounts.Add(args[i + 1]); break;
                    default:
                        Console.Error.WriteLine("usage: StorageServer.exe [--port N] [--data FOLDER] [--account name:password[:e-mail]]...");
                        return 2;
                }
            }
            var server = new Server(port, data);
            foreach (string account in accounts)
            {
                string[] f = account.Split(new[] { ':' }, 3);
                server.Accounts.Add(f[0], f.Length > 1 ? f[1] : "", f.Length > 2 ? f[2] : "");
            }
            server.Start();
            Console.WriteLine("Storage server on http://127.0.0.1:" + port + "/, data in " + server.Accounts.DataFolder);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
