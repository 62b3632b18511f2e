using System;
using System.Linq;
using System.Net;
using CYLATRO.Wawi.Amazon.Client.Client;
using CYLATRO.Wawi.Amazon.Client.Exceptions;
using RestSharp;
using Xunit;

namespace CYLATRO.Wawi.Amazon.Client.Tests
{
    public class RequestFailedExceptionTests
    {
        /// <summary>
        /// Two errors of different severity, shared with the deprecated tests below.
        /// </summary>
        internal const string ErrorBody = "{\"request_id\":\"abcdef123456\",\"errors\":[{\"severity\":\"error\",\"code\":\"C1\",\"message\":\"first\"},{\"severity\":\"warning\",\"code\":\"C2\",\"message\":\"second\"}]}";

        private static RequestFailedException Failure(string content)
        {
            // An error message is set so the tests can see where the transport error lands in the
            // message.
            return new RequestFailedException(new RestResponse { StatusCode = HttpStatusCode.BadRequest, Content = content, ErrorMessage = "transport" }, "UpdatePrice");
        }

        [Fact]
        public void JsonBodyGivesRequestIdErrorsAndMessage()
        {
            var failure = Failure(ErrorBody);

            var nl = Environment.NewLine;
            // Line one holds the call name and status name. Line two holds "Request ID: " with the
            // first 8 characters of the id (abcdef123456 gives abcdef12), then each error message
            // joined by spaces. The transport error comes last. RequestId keeps the full id.
            Assert.Equal("UpdatePrice: Status: BadRequest" + nl + "Request ID: abcdef12 first second" + nl + "transport", failure.Message);
            Assert.Equal("abcdef123456", failure.RequestId);
            Assert.Equal(new[] { ("error", "C1", "first"), ("warning", "C2", "second") }, failure.ErrorList.Select(e => (e.Serverity, e.Code, e.Message)));
        }

        [Fact]
        public void EmptyBodyGivesOnlyCallNameAndStatus()
        {
            var failure = Failure("");

            // With an empty body even the transport error is left out of the message.
            Assert.Equal("UpdatePrice: Status: BadRequest", failure.Message);
            Assert.Empty(failure.ErrorList);
            Assert.Null(failure.RequestId);
        }

        [Theory]
        [InlineData("<html>Bad Gateway</html>")]
        [InlineData("{\"request_id\":\"abc\"}")]
        public void UnreadableBodyGoesRawIntoTheMessage(string content)
        {
            var failure = Failure(content);

            var nl = Environment.NewLine;
            Assert.Equal("UpdatePrice: Status: BadRequest" + nl + content + nl + "transport", failure.Message);
            Assert.Null(failure.RequestId);
        }
    }

    public class RequestFailedExceptionDeprecatedTests
    {
        [Fact]
        public void JsonContentGivesRequestIdErrorsAndMessage()
        {
            var apiException = new ApiException("Bad Request", RequestFailedExceptionTests.ErrorBody);
            var failure = new RequestFailedExceptionDeprecated(apiException);

            // The deprecated form has no call name or status line. The status text given to
            // ApiException does not appear.
            Assert.Equal("Request ID: abcdef12 first second", failure.Message);
            Assert.Equal("abcdef123456", failure.RequestId);
            Assert.Equal(new[] { ("error", "C1", "first"), ("warning", "C2", "second") }, failure.ErrorList.Select(e => (e.Serverity, e.Code, e.Message)));
            Assert.Same(apiException, failure.InnerException);
        }

        [Fact]
        public void NullContentGivesNoErrorsAndNoMessage()
        {
            var failure = new RequestFailedExceptionDeprecated(new ApiException("Bad Request", null));

            Assert.Empty(failure.ErrorList);
            // Message stays null, so there is no fallback to the default Exception text.
            Assert.Null(failure.Message);
        }

        [Theory]
        [InlineData("<html>Bad Gateway</html>")]
        [InlineData("{\"request_id\":\"abc\"}")]
        public void UnreadableContentBecomesTheMessage(string content)
        {
            var failure = new RequestFailedExceptionDeprecated(new ApiException("Bad Gateway", content));

            // Unreadable content becomes the whole message, with nothing added.
            Assert.Equal(content, failure.Message);
            Assert.Null(failure.RequestId);
        }
    }
}
