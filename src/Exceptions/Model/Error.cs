/*
 * Holds the severity, code and message of one reported error, fixed at construction and read-only
 * afterwards.
 */
namespace CYLATRO.Wawi.Amazon.Client.Exceptions.Model
{
    public class Error
    {
        public readonly string Serverity;
        public readonly string Code;
        public readonly string Message;

        public Error(string serverity, string code, string message)
        {
            Serverity = serverity;
            Code = code;
            Message = message;
        }
    }
}
