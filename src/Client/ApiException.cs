namespace CYLATRO.Wawi.Amazon.Client.Client
{
    public class ApiException : System.Exception
    {
        /// <summary>
        /// The error body the back end sent, as it came.
        /// </summary>
        public dynamic ErrorContent { get; private set; }

        public ApiException(string message, dynamic errorContent) : base(message)
        {
            ErrorContent = errorContent;
        }
    }
}
