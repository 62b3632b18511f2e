/*
 * Runs GetEventCall and DeleteEventCall over HTTP against an in-memory EventServer on a free
 * loopback port. The test walks the two seeded events, then deletes an id that does not exist to
 * check the failure path.
 */
using System.Net;
using System.Net.Sockets;
using BackEnd;
using CYLATRO.Wawi.Amazon.Client.Calls.DeleteEvent;
using CYLATRO.Wawi.Amazon.Client.Calls.GetEvent;
using CYLATRO.Wawi.Amazon.Client.Exceptions;
using RestSharp;
using Xunit;

namespace CYLATRO.Wawi.Amazon.Client.Tests
{
    public class EventCallTests
    {
        private static string FreeLoopbackUrl()
        {
            // Port 0 lets the system choose a free port; the probe stops at once so the server can
            // bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://127.0.0.1:" + port + "/";
        }

        [Fact]
        public void GetAndDeleteWorkThroughTheWaitingEvents()
        {
            var url = FreeLoopbackUrl();
            // The using declaration disposes the server at the end of the test, and closing its
            // listener ends the background thread.
            using var server = new EventServer(url, EventServer.ReadEvents("[{\"eventId\":\"e1\",\"eventType\":\"OrderCreated\",\"payload\":\"{}\"},{\"eventId\":\"e2\",\"eventType\":\"PriceChanged\",\"payload\":\"p2\"}]"));
            server.Start();
            var client = new RestClient(url);
            var getEvent = new GetEventCall(client);
            var deleteEvent = new DeleteEventCall(client);

            var first = getEvent.Execute();
            // Status and Successful are read from the reply body, not from the HTTP status line.
            Assert.Equal(("e1", "OrderCreated", "{}", 200, true), (first.EventId, first.EventType, first.Payload, first.Status, first.Successful));
            var deleted = deleteEvent.Execute("e1");
            Assert.True(deleted.Successful);
            // The server writes request ids in Guid "N" format, which is 32 hex digits with no
            // hyphens.
            Assert.Equal(32, deleted.RequestId.Length);
            var second = getEvent.Execute();
            Assert.Equal(("e2", "PriceChanged", "p2"), (second.EventId, second.EventType, second.Payload));
            deleteEvent.Execute("e2");
            // With both events deleted, the reply carries no eventId, so EventId is null.
            Assert.Null(getEvent.Execute().EventId);

            // e3 never existed, so the server answers 404 and the call throws instead of
            // returning.
            var failure = Assert.Throws<RequestFailedException>(() => deleteEvent.Execute("e3"));
            // The message starts with the call's tag, followed by the name of the status code.
            Assert.StartsWith("DeleteEvent: Status: NotFound", failure.Message);
            var error = Assert.Single(failure.ErrorList);
            Assert.Equal(("error", "NotFound", "event e3 not found"), (error.Serverity, error.Code, error.Message));
            // The request id is read from the error body as well.
            Assert.Equal(32, failure.RequestId.Length);
        }
    }
}
