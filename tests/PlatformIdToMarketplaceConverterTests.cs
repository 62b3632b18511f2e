/*
 * Checks that PlatformIdToMarketplaceConverter turns each Platform into a marketplace id string
 * and that the string turns back into the same number. Numbers outside 51 to 63 and ids in the
 * wrong case must give null.
 */
using System;
using CYLATRO.Wawi.Amazon.Client.Converter;
using CYLATRO.Wawi.Amazon.Contracts.Domain;
using Xunit;

namespace CYLATRO.Wawi.Amazon.Client.Tests
{
    public class PlatformIdToMarketplaceConverterTests
    {
        [Fact]
        public void EveryPlatformGoesToItsMarketplaceAndBack()
        {
            var platforms = Enum.GetValues<Platform>();
            // Pinning the count at 13 makes a new Platform member fail this test until the check
            // is updated.
            Assert.Equal(13, platforms.Length);
            foreach (var platform in platforms)
            {
                // The enum overload gives the marketplace string, and the string overload gives
                // the platform number back.
                Assert.Equal((int)platform, PlatformIdToMarketplaceConverter.Convert(PlatformIdToMarketplaceConverter.Convert(platform)));
            }
            Assert.Equal("A1PA6795UKMFR9", PlatformIdToMarketplaceConverter.Convert(Platform.Germany));
        }

        [Fact]
        public void UnknownIdsGiveNull()
        {
            Assert.Null(PlatformIdToMarketplaceConverter.Convert(50));
            Assert.Null(PlatformIdToMarketplaceConverter.Convert(64));
            // Lookup is case-sensitive: Germany's id in lower case is not found.
            Assert.Null(PlatformIdToMarketplaceConverter.Convert("a1pa6795ukmfr9"));
        }
    }
}
