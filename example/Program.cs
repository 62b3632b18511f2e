// Plays the host that loads AmazonClientModule: usage: dotnet run --project example -- <back end url>
using System;
using System.Linq;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.Amazon.Client;
using CYLATRO.Wawi.Amazon.Client.Calls.DeleteEvent;
using CYLATRO.Wawi.Amazon.Client.Calls.GetEvent;
using CYLATRO.Wawi.Amazon.Client.Exceptions;
using RestSharp;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Exit code 2 marks a usage error, kept apart from 1, which is returned only when a
            // request to the back end fails.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Example <back end url>");
                return 2;
            }
            var registrar = new TypeRegistrar();
            var module = new AmazonClientModule(registrar);
            // Initialize must run before RegisteredTypes is read, because the constructor
            // registers nothing, and the Single calls below would then throw on an empty list.
            module.Initialize();
            Console.WriteLine("Module " + AmazonClientModule.Name + " from " + AmazonClientModule.FileName);

            // As the host's container would: each registered call gets the client pointed at the back end.
            var restClient = new RestClient(args[0]);
            // Activator picks the constructor that takes the rest client, so every registered type
            // must accept one argument of that kind, and all calls share the one client.
            var calls = registrar.RegisteredTypes.Select(type => Activator.CreateInstance(type, restClient)).ToList();
            // Single throws InvalidOperationException if a call type was registered zero times or
            // twice.
            var getEvent = calls.OfType<GetEventCall>().Single();
            var deleteEvent = calls.OfType<DeleteEventCall>().Single();
            try
            {
                // Each pass takes the oldest waiting event and deletes it, so the next GET returns
                // the one after it; a reply whose EventId is null ends the loop.
                for (var waiting = getEvent.Execute(); waiting.EventId != null; waiting = getEvent.Execute())
                {
                    Console.WriteLine("Event " + waiting.EventId + " (" + waiting.EventType + "): " + waiting.Payload);
                    Console.WriteLine("  deleted, request id " + deleteEvent.Execute(waiting.EventId).RequestId);
                }
                Console.WriteLine("No event waiting.");
            }
            catch (RequestFailedException exception)
            {
                // Any other exception is not caught here and ends the program unhandled.
                Console.Error.WriteLine(exception.Message);
                return 1;
            }
            module.Shutdown();
            return 0;
        }
    }
}
