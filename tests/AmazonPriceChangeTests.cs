/*
 * Serializes an AmazonPriceChange with JsonRestSerializer, checks the shape of the JSON, and reads
 * it back with Newtonsoft. It also checks that its constructors refuse null required values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CYLATRO.Wawi.Amazon.Client.Model;
using CYLATRO.Wawi.Amazon.Client.Serializer;
using Newtonsoft.Json;
using Xunit;

namespace CYLATRO.Wawi.Amazon.Client.Tests
{
    public class AmazonPriceChangeTests
    {
        /// <summary>
        /// Each call builds a new instance with the same values, so the comparisons below test
        /// value equality, not reference equality.
        /// </summary>
        private static AmazonPriceChange PriceChange()
        {
            var sale = new AmazonPriceChangeSale(new DateTime(2026, 12, 1), new DateTime(2026, 12, 24), "9.99");
            var quantityPrices = new List<AmazonPriceChangeQuantityPrice> { new AmazonPriceChangeQuantityPrice(11.5m, 5), new AmazonPriceChangeQuantityPrice(10m, 10) };
            return new AmazonPriceChange("SKU-1", "A1PA6795UKMFR9", sale, 0m, 12.5m, quantityPrices, false);
        }

        [Fact]
        public void SerializesDatesAloneLeavesOutDefaultsAndReadsBackEqual()
        {
            var serializer = new JsonRestSerializer();
            var json = serializer.Serialize(PriceChange());

            Assert.Equal("application/json", serializer.ContentType);
            // Dates given as midnight DateTimes must come out as dates alone, 2026-12-01 rather
            // than a full timestamp.
            Assert.Contains("\"start\":\"2026-12-01\",\"end\":\"2026-12-24\"", json);
            // The 0m passed above must be left out instead of being written as zero.
            Assert.DoesNotContain("\"price\":0", json);
            Assert.DoesNotContain("deleteBusinessPrice", json);
            // Passes only if AmazonPriceChange overrides Equals, since the deserialized object is
            // a different instance.
            Assert.Equal(PriceChange(), JsonConvert.DeserializeObject<AmazonPriceChange>(json));
            // Two equal instances collapse to one entry only if GetHashCode agrees with Equals.
            Assert.Single(new HashSet<AmazonPriceChange> { PriceChange(), PriceChange() });
        }

        [Fact]
        public void RequiredValuesAreRefused()
        {
            // A null first or second argument throws System.IO.InvalidDataException.
            Assert.Throws<InvalidDataException>(() => new AmazonPriceChange(null, "A1PA6795UKMFR9"));
            Assert.Throws<InvalidDataException>(() => new AmazonPriceChange("SKU-1", null));
            Assert.Throws<InvalidDataException>(() => new AmazonPriceChangeSale(DateTime.Today, DateTime.Today, null));
        }
    }
}
