// Stand-in for the Amazon back end, which can't be had here.
// Usage: dotnet run --project stubs/BackEnd -- <url prefix> <events file>
using System;
using System.IO;
using System.Threading;

namespace BackEnd
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: BackEnd <url prefix> <events file>");
                return 2;
            }
            var events = EventServer.ReadEvents(File.ReadAllText(args[1]));
            var server = new EventServer(args[0], events);
            server.Start();
            Console.WriteLine("Back end stand-in listening on " + args[0] + " with " + events.Count + " events");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
