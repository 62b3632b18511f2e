namespace CYLATRO.Wawi.Amazon.Client.Calls.GetEvent
{
    /// <summary>
    /// The oldest event that waits at the back end. EventId is null when no event waits.
    /// </summary>
    public class GetEventResponse : CYLATRO.Wawi.Amazon.Client.Response.ResponseBase
    {
        public string EventId { get; set; }
        public string EventType { get; set; }
        public string Payload { get; set; }
    }
}
