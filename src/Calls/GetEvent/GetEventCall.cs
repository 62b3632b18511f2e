/*
 * Asks the back end for the oldest waiting event with GET event and reads the JSON reply as a
 * GetEventResponse. An unsuccessful response throws RequestFailedException tagged "GetEvent".
 */
namespace CYLATRO.Wawi.Amazon.Client.Calls.GetEvent
{
    public class GetEventCall
    {
        private readonly RestSharp.IRestClient _restClient;

        public GetEventCall(RestSharp.IRestClient restClient)
        {
            _restClient = restClient;
        }

        public GetEventResponse Execute()
        {
            var response = _restClient.Execute(new RestSharp.RestRequest("event", RestSharp.Method.GET));
            if (!response.IsSuccessful)
            {
                throw new CYLATRO.Wawi.Amazon.Client.Exceptions.RequestFailedException(response, "GetEvent");
            }
            // Newtonsoft matches the camel-case field eventId to EventId; a reply without that
            // field leaves EventId null.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GetEventResponse>(response.Content);
        }
    }
}
