// Stand-in for the Amazon back end, which can't be had here: it holds events in memory, in
// order, and answers GET /event and DELETE /event/{id} as the back end does.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace BackEnd
{
    public class Event
    {
        public string EventId { get; set; }
        public string EventType { get; set; }
        public string Payload { get; set; }
    }

    public class EventServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<Event> _events;

        public EventServer(string urlPrefix, IEnumerable<Event> events)
        {
            _listener.Prefixes.Add(urlPrefix);
            _events = new List<Event>(events);
        }

        public static List<Event> ReadEvents(string json)
        {
            return JsonSerializer.Deserialize<List<Event>>(json, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    // The listener was closed.
                    return;
                }
                lock (_events)
                {
                    Answer(context);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath.TrimEnd('/');
            var method = context.Request.HttpMethod;
            var body = new Dictionary<string, object> { ["status"] = 200, ["successful"] = true, ["request_id"] = Guid.NewGuid().ToString("N") };
            if (method == "GET" && path == "/event")
            {
                if (_events.Count > 0)
                {
                    body["eventId"] = _events[0].EventId;
                    body["eventType"] = _events[0].EventType;
                    body["payload"] = _events[0].Payload;
                }
            }
            else
            {
                var id = method == "DELETE" && path.StartsWith("/event/") ? Uri.UnescapeDataString(path.Substring("/event/".Length)) : null;
                if (id == null || _events.RemoveAll(e => e.EventId == id) == 0)
                {
                    body["status"] = 404;
                    body["successful"] = false;
                    body["errors"] = new[] { new Dictionary<string, string> { ["severity"] = "error", ["code"] = "NotFound", ["message"] = "event " + id + " not found" } };
                }
            }
            var bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(body));
            context.Response.StatusCode = (int)body["status"];
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
