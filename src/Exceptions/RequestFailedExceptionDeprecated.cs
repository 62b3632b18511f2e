/*
 * Wraps an API exception and parses its error content into a request id, a list of errors and a
 * combined message. If parsing fails, the raw error content becomes the message.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using CYLATRO.Wawi.Amazon.Client.Exceptions.Model;

namespace CYLATRO.Wawi.Amazon.Client.Exceptions
{
    public class RequestFailedExceptionDeprecated : Exception
    {
        public List<Error> ErrorList { get; }
        public string RequestId { get; }
        /// <summary>
        /// Overridden so that Message returns the parsed summary instead of the empty string passed
        /// to the base constructor.
        /// </summary>
        public override string Message { get; }


        public RequestFailedExceptionDeprecated(Client.ApiException exception) : base(string.Empty, exception)
        {
            var errors = new List<Error>();

            // With no error content, the list is empty and both the id and the message are null.
            if (exception.ErrorContent == null)
            {
                ErrorList = errors;
                RequestId = null;
                Message = null;

                return;
            }

            var message = string.Empty;

            try
            {
                var jsonResponse = JsonConvert.DeserializeObject(exception.ErrorContent);

                RequestId = jsonResponse.request_id;

                // A null id, or one shorter than eight characters, throws here and is handled by
                // the catch.
                message = "Request ID: " + RequestId.Substring(0, 8);

                if (jsonResponse.errors != null)
                {
                    foreach (var responseError in jsonResponse.errors)
                    {
                        var error = new Error((string) responseError.severity, (string) responseError.code, (string) responseError.message);
                        errors.Add(error);

                        // Each error message is appended after a space, giving for example
                        // "Request ID: abcd1234 msg1 msg2".
                        message = message + " " + error.Message;
                    }
                }
            }
            catch (Exception)
            {
                // Errors added before the failure stay in the list assigned below.
                RequestId = null;
                message = exception.ErrorContent.ToString();
            }
            

            ErrorList = errors;
            Message = message;
        }
    }
}
