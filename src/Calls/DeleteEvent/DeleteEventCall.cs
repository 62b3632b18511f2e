/*
 * Sends DELETE event/{eventId} through the injected rest client and reads the JSON reply as a
 * BaseResponse. An unsuccessful response raises RequestFailedException tagged "DeleteEvent"
 * instead.
 */
namespace CYLATRO.Wawi.Amazon.Client.Calls.DeleteEvent
{
    public class DeleteEventCall
    {
        private readonly RestSharp.IRestClient _restClient;

        public DeleteEventCall(RestSharp.IRestClient restClient)
        {
            _restClient = restClient;
        }

        public CYLATRO.Wawi.Amazon.Client.Model.BaseResponse Execute(string eventId)
        {
            var request = new RestSharp.RestRequest("event/{eventId}", RestSharp.Method.DELETE);
            request.AddUrlSegment("eventId", eventId);
            var response = _restClient.Execute(request);
            // IsSuccessful is false for a non-2xx status and for a transport failure, so a 404 for
            // an unknown id throws before any deserializing.
            if (!response.IsSuccessful)
            {
                throw new CYLATRO.Wawi.Amazon.Client.Exceptions.RequestFailedException(response, "DeleteEvent");
            }
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CYLATRO.Wawi.Amazon.Client.Model.BaseResponse>(response.Content);
        }
    }
}
