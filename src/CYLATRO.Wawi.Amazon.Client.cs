/*
 * Registers two event call types with an IoC container and defines the JSON serializer, the
 * price-change and response models, and the exception used by the client. The module keeps the
 * registrar it receives on construction and registers the calls only when Initialize runs. The
 * models are data contracts whose DataMember names and EmitDefaultValue flags are honoured by
 * Newtonsoft.Json. Each model implements value equality and a matching hash code, and a validation
 * that reports nothing. RequestFailedException turns a failed RestSharp response into a readable
 * message, a request id and a list of errors taken from the JSON body.
 */
namespace CYLATRO.Wawi.Amazon.Client
{
	/// <summary>
	/// Hooks into the host's module system; nothing is registered until Initialize is called.
	/// </summary>
	public class AmazonClientModule : CYLATRO.Infrastructure.Modularity.IModule
	{
		/// <summary>
		/// Set once in the constructor and read only by Initialize.
		/// </summary>
		private readonly CYLATRO.Infrastructure.Ioc.ITypeRegistrar _typeRegistrar;
		public AmazonClientModule(CYLATRO.Infrastructure.Ioc.ITypeRegistrar typeRegistrar)
		{
			_typeRegistrar = typeRegistrar;
		}
		/// <summary>
		/// Takes the registrar as a parameter, although Initialize always passes the stored field.
		/// </summary>
		private void RegisterTypes(CYLATRO.Infrastructure.Ioc.ITypeRegistrar typeRegistrar)
		{
			typeRegistrar.RegisterType<CYLATRO.Wawi.Amazon.Client.Calls.GetEvent.GetEventCall>();
			typeRegistrar.RegisterType<CYLATRO.Wawi.Amazon.Client.Calls.DeleteEvent.DeleteEventCall>();
		}
		public static string Name { get { return "AmazonClientModule"; } }
		/// <summary>
		/// Path of the assembly file that contains this module type, as reported by
		/// Assembly.Location.
		/// </summary>
		public static string FileName { get { return typeof(AmazonClientModule).Assembly.Location; } }
		/// <summary>
		/// Each call repeats both registrations on the same registrar.
		/// </summary>
		public void Initialize()
		{
			RegisterTypes(_typeRegistrar);
		}
		/// <summary>
		/// Empty, so the registrations made in Initialize are not undone here.
		/// </summary>
		public void Shutdown()
		{
		}
	}
}
namespace CYLATRO.Wawi.Amazon.Client.Serializer
{
	/// <summary>
	/// RestSharp serializer that hands every object to JsonConvert with default settings, so
	/// DataMember names such as "sku" and "request_id" appear in the output.
	/// </summary>
	public class JsonRestSerializer : RestSharp.Serializers.ISerializer
	{
		public JsonRestSerializer()
		{
			// Only ContentType gets a value; the other three properties stay null unless a caller
			// sets them.
			ContentType = "application/json";
		}
		public string Serialize(object obj)
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
		}
		public string ContentType { get; set; }
		public string RootElement { get; set; }
		public string Namespace { get; set; }
		public string DateFormat { get; set; }
	}
}
namespace CYLATRO.Wawi.Amazon.Client.Response
{
	/// <summary>
	/// Bare status-and-success pair for response types to inherit; it has no serialization
	/// attributes.
	/// </summary>
	public abstract class ResponseBase
	{
		public int Status { get; set; }
		public bool Successful { get; set; }
	}
}
namespace CYLATRO.Wawi.Amazon.Client.Model
{
	/// <summary>
	/// Price update for one SKU on one marketplace, with an optional sale, business price and
	/// quantity tiers.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class AmazonPriceChange : System.IEquatable<CYLATRO.Wawi.Amazon.Client.Model.AmazonPriceChange>, System.ComponentModel.DataAnnotations.IValidatableObject
	{
		/// <summary>
		/// Newtonsoft uses this parameterless constructor, so deserialized instances skip the null
		/// checks below and may carry a null Sku or Marketplace.
		/// </summary>
		[Newtonsoft.Json.JsonConstructor]
		protected AmazonPriceChange() { }
		/// <summary>
		/// Only sku and marketplace are required; a null for either throws InvalidDataException,
		/// while an empty string is accepted. Every other argument may be left at its default.
		/// </summary>
		public AmazonPriceChange(string sku = default(string), string marketplace = default(string), CYLATRO.Wawi.Amazon.Client.Model.AmazonPriceChangeSale sale = default(CYLATRO.Wawi.Amazon.Client.Model.AmazonPriceChangeSale), decimal price = default(decimal), decimal businessPrice = default(decimal), System.Collections.Generic.List<CYLATRO.Wawi.Amazon.Client.Model.AmazonPriceChangeQuantityPrice> quantityPrice = default(System.Collections.Generic.List<CYLATRO.Wawi.Amazon.Client.Model.AmazonPriceChangeQuantityPrice>), bool deleteBusinessPrice = default(bool))
		{
			if (sku == null)
			{
				throw new System.IO.InvalidDataException("sku is a required property for AmazonPriceChange and cannot be null");
			}
			Sku = sku;
			if (marketplace == null)
			{
				throw new System.IO.InvalidDataException("marketplace is a required property for AmazonPriceChange and cannot be null");
			}
			Marketplace = marketplace;
			Sale = sale;
			Price = price;
			BusinessPrice = businessPrice;
			QuantityPrice = quantityPrice;
			DeleteBusinessPrice = deleteBusinessPrice;
		}
		/// <summary>
		/// With EmitDefaultValue false, Newtonsoft leaves out null strings, a Price or
		/// BusinessPrice of 0 and a DeleteBusinessPrice of false, so the JSON cannot tell 0 apart
		/// from a value that was never set.
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "sku", EmitDefaultValue = false)]
		public string Sku { get; set; }
		[System.Runtime.Serialization.DataMember(Name = "marketplace", EmitDefaultValue = false)]
		public string Marketplace { get; set; }
		[System.Runtime.Serialization.DataMember(Name = "sale", EmitDefaultValue = false)]
		public CYLATRO.Wawi.Amazon.Client.Model.AmazonPriceChangeSale Sale { get; set; }
		[System.Runtime.Serialization.DataMember(Name = "price", EmitDefaultValue = false)]
		public decimal Price { get; set; }
		[System.Runtime.Serialization.DataMember(Name = "businessPrice", EmitDefaultValue = false)]
		public decimal BusinessPrice { get; set; }
		[System.Runtime.Serialization.DataMember(Name = "quantityPrice", EmitDefaultValue = false)]
		public System.Collections.Generic.List<CYLATRO.Wawi.Amazon.Client.Model.AmazonPriceChangeQuantityPrice> QuantityPrice { get; set; }
		[System.Runtime.Serialization.DataMember(Name = "deleteBusinessPrice", EmitDefaultValue = false)]
		public bool DeleteBusinessPrice { get; set; }
		/// <summary>
		/// Sale is written through its own ToString, which nests a multi-line block. QuantityPrice
		/// goes through List.ToString, which prints the list type name rather than its elements.
		/// </summary>
		public override string ToString()
		{
			var sb = new System.Text.StringBuilder();
			sb.Append("class AmazonPriceChange {\n");
			sb.Append("  Sku: ").Append(Sku).Append("\n");
			sb.Append("  Marketplace: ").Append(Marketplace).Append("\n");
			sb.Append("  Sale: ").Append(Sale).Append("\n");
			sb.Append("  Price: ").Append(Price).Append("\n");
			sb.Append("  BusinessPrice: ").Append(BusinessPrice).Append("\n");
			sb.Append("  QuantityPrice: ").Append(QuantityPrice).Append("\n");
			sb.Append("  DeleteBusinessPrice: ").Append(DeleteBusinessPrice).Append("\n");
			sb.Append("}\n");
			return sb.ToString();
		}
		/// <summary>
		/// Indented JSON that uses the same DataMember names and omissions as JsonRestSerializer.
		/// </summary>
		public virtual string ToJson()
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
		}
		/// <summary>
		/// Any argument that is not an AmazonPriceChange becomes null through the as cast, and the
		/// typed overload then returns false.
		/// </summary>
		public override bool Equals(object input)
		{
			return Equals(input as CYLATRO.Wawi.Amazon.Client.Model.AmazonPriceChange);
		}
		/// <summary>
		/// Compares every property. Strings use ordinal equality, Sale uses
		/// AmazonPriceChangeSale.Equals, and decimals compare by value, so 1.0m equals 1.00m. Two
		/// lists match when they are the same reference, both null, or equal element by element in
		/// the same order. A null list and an empty list are unequal.
		/// </summary>
		public bool Equals(CYLATRO.Wawi.Amazon.Client.Model.AmazonPriceChange input)
		{
			if (input == null)
			{
				return false;
			}
			return (Sku == input.Sku || (Sku != null && Sku.Equals(input.Sku)))
				&& (Marketplace == input.Marketplace || (Marketplace != null && Marketplace.Equals(input.Marketplace)))
				&& (Sale == input.Sale || (Sale != null && Sale.Equals(input.Sale)))
				&& (Price == input.Price || Price.Equals(input.Price))
				&& (BusinessPrice == input.BusinessPrice || BusinessPrice.Equals(input.BusinessPrice))
				&& (QuantityPrice == input.QuantityPrice || (QuantityPrice != null && input.QuantityPrice != null && System.Linq.Enumerable.SequenceEqual(QuantityPrice, input.QuantityPrice)))
				&& (DeleteBusinessPrice == input.DeleteBusinessPrice || DeleteBusinessPrice.Equals(input.DeleteBusinessPrice));
		}
		/// <summary>
		/// Starts at 41 and, for each property in declaration order, multiplies by 59 and adds that
		/// property's hash. Null properties are skipped, and unchecked lets overflow wrap instead
		/// of throwing. The hash follows the mutable properties, so an instance changed while it
		/// sits in a hash set or dictionary key will no longer be found.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int hashCode = 41;
				if (Sku != null)
				{
					hashCode = hashCode * 59 + Sku.GetHashCode();
				}
				if (Marketplace != null)
				{
					hashCode = hashCode * 59 + Marketplace.GetHashCode();
				}
				if (Sale != null)
				{
					hashCode = hashCode * 59 + Sale.GetHashCode();
				}
				hashCode = hashCode * 59 + Price.GetHashCode();
				hashCode = hashCode * 59 + BusinessPrice.GetHashCode();
				if (QuantityPrice != null)
				{
					// Folds in every tier in list order, so the same tiers in a different order
					// usually hash differently, matching the order-sensitive SequenceEqual.
					foreach (var quantityPrice in QuantityPrice)
					{
						hashCode = hashCode * 59 + quantityPrice.GetHashCode();
					}
				}
				hashCode = hashCode * 59 + DeleteBusinessPrice.GetHashCode();
				return hashCode;
			}
		}
		/// <summary>
		/// Yields nothing, so validation frameworks always treat an instance as valid.
		/// </summary>
		System.Collections.Generic.IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> System.ComponentModel.DataAnnotations.IValidatableObject.Validate(System.ComponentModel.DataAnnotations.ValidationContext validationContext) { yield break; }
	}
	/// <summary>
	/// One quantity tier, a unit price that applies from LowerBound upward, with no required
	/// fields.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class AmazonPriceChangeQuantityPrice : System.IEquatable<CYLATRO.Wawi.Amazon.Client.Model.AmazonPriceChangeQuantityPrice>, System.ComponentModel.DataAnnotations.IValidatableObject
	{
		[Newtonsoft.Json.JsonConstructor]
		protected AmazonPriceChangeQuantityPrice() { }
		public AmazonPriceChangeQuantityPrice(decimal price = default(decimal), int lowerBound = default(int))
		{
			Price = price;
			LowerBound = lowerBound;
		}
		[System.Runtime.Serialization.DataMember(Name = "price", EmitDefaultValue = false)]
		public decimal Price { get; set; }
		/// <summary>
		/// A LowerBound of 0 is omitted from the JSON, just like a Price of 0.
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "lowerBound", EmitDefaultValue = false)]
		public int LowerBound { get; set; }
		public override string ToString()
		{
			var sb = new System.Text.StringBuilder();
			sb.Append("class AmazonPriceChangeQuantityPrice {\n");
			sb.Append("  Price: ").Append(Price).Append("\n");
			sb.Append("  LowerBound: ").Append(LowerBound).Append("\n");
			sb.Append("}\n");
			return sb.ToString();
		}
		public virtual string ToJson()
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
		}
		public override bool Equals(object input)
		{
			return Equals(input as CYLATRO.Wawi.Amazon.Client.Model.AmazonPriceChangeQuantityPrice);
		}
		public bool Equals(CYLATRO.Wawi.Amazon.Client.Model.AmazonPriceChangeQuantityPrice input)
		{
			if (input == null)
			{
				return false;
			}
			// Both members are value types, so the == test and the Equals call give the same
			// answer.
			return (Price == input.Price || Price.Equals(input.Price))
				&& (LowerBound == input.LowerBound || LowerBound.Equals(input.LowerBound));
		}
		/// <summary>
		/// Example: for LowerBound 5 and a price hash h, the result is (41*59 + h)*59 + 5, which is
		/// (2419 + h)*59 + 5, wrapping on overflow.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int hashCode = 41;
				hashCode = hashCode * 59 + Price.GetHashCode();
				hashCode = hashCode * 59 + LowerBound.GetHashCode();
				return hashCode;
			}
		}
		System.Collections.Generic.IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> System.ComponentModel.DataAnnotations.IValidatableObject.Validate(System.ComponentModel.DataAnnotations.ValidationContext validationContext) { yield break; }
	}
	/// <summary>
	/// Time-boxed sale. Price is held as a string, not as a decimal like the other price fields.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class AmazonPriceChangeSale : System.IEquatable<CYLATRO.Wawi.Amazon.Client.Model.AmazonPriceChangeSale>, System.ComponentModel.DataAnnotations.IValidatableObject
	{
		[Newtonsoft.Json.JsonConstructor]
		protected AmazonPriceChangeSale() { }
		/// <summary>
		/// Start and End are assigned before the price check and are not checked against each
		/// other. Only a null price throws InvalidDataException.
		/// </summary>
		public AmazonPriceChangeSale(System.DateTime start = default(System.DateTime), System.DateTime end = default(System.DateTime), string price = default(string))
		{
			Start = start;
			End = end;
			if (price == null)
			{
				throw new System.IO.InvalidDataException("price is a required property for AmazonPriceChangeSale and cannot be null");
			}
			Price = price;
		}
		/// <summary>
		/// Dates go through OpenAPIDateConverter. A value left at default(DateTime) is omitted
		/// because of EmitDefaultValue false.
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "start", EmitDefaultValue = false), Newtonsoft.Json.JsonConverter(typeof(CYLATRO.Wawi.Amazon.Client.Client.OpenAPIDateConverter))]
		public System.DateTime Start { get; set; }
		[System.Runtime.Serialization.DataMember(Name = "end", EmitDefaultValue = false), Newtonsoft.Json.JsonConverter(typeof(CYLATRO.Wawi.Amazon.Client.Client.OpenAPIDateConverter))]
		public System.DateTime End { get; set; }
		[System.Runtime.Serialization.DataMember(Name = "price", EmitDefaultValue = false)]
		public string Price { get; set; }
		public override string ToString()
		{
			var sb = new System.Text.StringBuilder();
			sb.Append("class AmazonPriceChangeSale {\n");
			sb.Append("  Start: ").Append(Start).Append("\n");
			sb.Append("  End: ").Append(End).Append("\n");
			sb.Append("  Price: ").Append(Price).Append("\n");
			sb.Append("}\n");
			return sb.ToString();
		}
		public virtual string ToJson()
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
		}
		public override bool Equals(object input)
		{
			return Equals(input as CYLATRO.Wawi.Amazon.Client.Model.AmazonPriceChangeSale);
		}
		public bool Equals(CYLATRO.Wawi.Amazon.Client.Model.AmazonPriceChangeSale input)
		{
			if (input == null)
			{
				return false;
			}
			// DateTime equality compares ticks only, so two values that differ only in Kind count
			// as equal.
			return (Start == input.Start || Start.Equals(input.Start))
				&& (End == input.End || End.Equals(input.End))
				&& (Price == input.Price || (Price != null && Price.Equals(input.Price)));
		}
		public override int GetHashCode()
		{
			unchecked
			{
				int hashCode = 41;
				hashCode = hashCode * 59 + Start.GetHashCode();
				hashCode = hashCode * 59 + End.GetHashCode();
				if (Price != null)
				{
					hashCode = hashCode * 59 + Price.GetHashCode();
				}
				return hashCode;
			}
		}
		System.Collections.Generic.IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> System.ComponentModel.DataAnnotations.IValidatableObject.Validate(System.ComponentModel.DataAnnotations.ValidationContext validationContext) { yield break; }
	}
	/// <summary>
	/// Generic result carrying an HTTP-style status, a success flag and a request id. It has no
	/// parameterless constructor, and every constructor argument is optional.
	/// </summary>
	[System.Runtime.Serialization.DataContract]
	public class BaseResponse : System.IEquatable<CYLATRO.Wawi.Amazon.Client.Model.BaseResponse>, System.ComponentModel.DataAnnotations.IValidatableObject
	{
		public BaseResponse(int status = default(int), bool successful = default(bool), string requestId = default(string))
		{
			Status = status;
			Successful = successful;
			RequestId = requestId;
		}
		[System.Runtime.Serialization.DataMember(Name = "status", EmitDefaultValue = false)]
		public int Status { get; set; }
		[System.Runtime.Serialization.DataMember(Name = "successful", EmitDefaultValue = false)]
		public bool Successful { get; set; }
		/// <summary>
		/// Mapped to the snake_case JSON key "request_id", unlike the camelCase keys of the price
		/// models.
		/// </summary>
		[System.Runtime.Serialization.DataMember(Name = "request_id", EmitDefaultValue = false)]
		public string RequestId { get; set; }
		public override string ToString()
		{
			var sb = new System.Text.StringBuilder();
			sb.Append("class BaseResponse {\n");
			sb.Append("  Status: ").Append(Status).Append("\n");
			sb.Append("  Successful: ").Append(Successful).Append("\n");
			sb.Append("  RequestId: ").Append(RequestId).Append("\n");
			sb.Append("}\n");
			return sb.ToString();
		}
		public virtual string ToJson()
		{
			return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
		}
		public override bool Equals(object input)
		{
			return Equals(input as CYLATRO.Wawi.Amazon.Client.Model.BaseResponse);
		}
		public bool Equals(CYLATRO.Wawi.Amazon.Client.Model.BaseResponse input)
		{
			if (input == null)
			{
				return false;
			}
			// RequestId is compared ordinally, and two null ids count as equal.
			return (Status == input.Status || Status.Equals(input.Status))
				&& (Successful == input.Successful || Successful.Equals(input.Successful))
				&& (RequestId == input.RequestId || (RequestId != null && RequestId.Equals(input.RequestId)));
		}
		public override int GetHashCode()
		{
			unchecked
			{
				int hashCode = 41;
				hashCode = hashCode * 59 + Status.GetHashCode();
				hashCode = hashCode * 59 + Successful.GetHashCode();
				if (RequestId != null)
				{
					hashCode = hashCode * 59 + RequestId.GetHashCode();
				}
				return hashCode;
			}
		}
		System.Collections.Generic.IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> System.ComponentModel.DataAnnotations.IValidatableObject.Validate(System.ComponentModel.DataAnnotations.ValidationContext validationContext) { yield break; }
	}
}
namespace CYLATRO.Wawi.Amazon.Client.Exceptions
{
	/// <summary>
	/// Message is overridden by an auto-property, so the empty string given to the base constructor
	/// never surfaces.
	/// </summary>
	public class RequestFailedException : System.Exception
	{
		public System.Collections.Generic.List<CYLATRO.Wawi.Amazon.Client.Exceptions.Model.Error> ErrorList { get; }
		public string RequestId { get; }
		public override string Message { get; }
		/// <summary>
		/// Builds the message in stages: the status line, then the request id and error texts
		/// parsed from the body, then the raw body if parsing fails, then the transport error
		/// message.
		/// </summary>
		public RequestFailedException(RestSharp.IRestResponse response, string callName) : base(string.Empty)
		{
			var errors = new System.Collections.Generic.List<CYLATRO.Wawi.Amazon.Client.Exceptions.Model.Error>();
			// Example: callName "X" with a 404 gives "X: Status: NotFound", because the
			// HttpStatusCode enum formats by name.
			string message = string.Format("{0}: Status: {1}", callName, response.StatusCode);
			// With no body the exception has an empty ErrorList, a null RequestId and only the
			// status line. ErrorMessage is not appended on this path.
			if (string.IsNullOrEmpty(response.Content))
			{
				ErrorList = errors;
				RequestId = null;
				Message = message;
				return;
			}
			try
			{
				// The cast throws if the body is a JSON array or is not valid JSON. A missing
				// "request_id" fails on ToString of null. Each of these lands in the catch below.
				var json = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(response.Content);
				RequestId = json["request_id"].ToString();
				// Only the first 8 characters appear in the message, while RequestId keeps the
				// full id. An id shorter than 8 characters makes Substring throw into the catch.
				message = message + System.Environment.NewLine + "Request ID: " + RequestId.Substring(0, 8);
				if (json["errors"] != null)
				{
					foreach (Newtonsoft.Json.Linq.JToken token in json["errors"])
					{
						// A missing severity, code or message key becomes null through the string
						// cast. Each error's text is added to the same line, separated by a space.
						var error = new CYLATRO.Wawi.Amazon.Client.Exceptions.Model.Error((string)token["severity"], (string)token["code"], (string)token["message"]);
						errors.Add(error);
						message = message + " " + error.Message;
					}
				}
			}
			catch (System.Exception)
			{
				RequestId = null;
				message = message + System.Environment.NewLine + response.Content;
			}
			// Appended on both the success and the failure path of parsing. A null ErrorMessage
			// adds an empty string after the final newline.
			message = message + System.Environment.NewLine + response.ErrorMessage;
			ErrorList = errors;
			Message = message;
		}
	}
}
