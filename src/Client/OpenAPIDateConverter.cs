namespace CYLATRO.Wawi.Amazon.Client.Client
{
    /// <summary>
    /// Writes and reads a DateTime as a date alone (yyyy-MM-dd).
    /// </summary>
    public class OpenAPIDateConverter : Newtonsoft.Json.Converters.IsoDateTimeConverter
    {
        public OpenAPIDateConverter()
        {
            DateTimeFormat = "yyyy-MM-dd";
        }
    }
}
