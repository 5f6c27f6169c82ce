// Starts the sign-in stand-in (SignInServer.cs) and, with a data folder, the feed stand-in (Feed/FeedServer.cs):
//   mono SignIn.exe [--user ID] [--port 443]... [--cert signin.pfx] [--data DIR] [--feed-port 22110] [--version 0768] [--order-version 0]
// --user: the user every sign-in is answered for (none: sign-ins are refused);
// --port: a port to listen on, may be given more than once (the first is reported);
// --data: the folder of files served as the data server's (see SignInServer.cs);
// --feed-port: the feed stand-in's port (default 22110, the program's LoginManager.TcpPort), when --data is given
//   (its trades answer the tick queries);
// --cert: the TLS certificate with its key (no password); without it only plain HTTP is served;
// --version / --order-version: the released program and order-module versions it reports.
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace SignIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string user = null, cert = null, data = null, version = "0768", orderVersion = "0";
            int feedPort = 22110;
            var ports = new List<int>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--user": user = args[i + 1]; break;
                    case "--port": ports.Add(int.Parse(args[i + 1])); break;
                    case "--data": data = args[i + 1]; break;
                    case "--feed-port": feedPort = int.Parse(args[i + 1]); break;
                    case "--cert": cert = args[i + 1]; break;
                    case "--version": version = args[i + 1]; break;
                    case "--order-version": orderVersion = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            if (ports.Count == 0) ports.Add(443);
            var server = new SignInServer(user, ports[0], cert == null ? null : new X509Certificate2(cert, ""), version, orderVersion)
            {
                Log = line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + line),
                DataFolder = data,
            };
            for (int i = 1; i < ports.Count; i++) server.AddPort(ports[i]);
            server.Start();
            if (data != null)
            {
                var feed = new Feed.FeedServer(data, feedPort) { Log = server.Log };
                feed.Start();
                server.Feed = feed;
                Console.WriteLine("feed stand-in on 127.0.0.1:" + feed.Port);
            }
            Console.WriteLine("sign-in stand-in on 127.0.0.1:" + server.Port + (user == null ? ", refusing sign-in" : ", for user " + user));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
