/*
 * Translates between numeric platform ids and marketplace id strings in both directions, using two
 * switch tables that must list the same pairs. The Platform overload casts the enum to int and
 * defers to the numeric table. Any value missing from a table yields null instead of throwing.
 */
using CYLATRO.Wawi.Amazon.Contracts.Domain;

namespace CYLATRO.Wawi.Amazon.Client.Converter
{
    public class PlatformIdToMarketplaceConverter
    {
        /// <summary>
        /// Casting means any enum value whose number lies outside 51 to 63 returns null.
        /// </summary>
        public static string Convert(Platform platform)
        {
            return Convert((int) platform);
        }


        public static string Convert(int platformId)
        {
            // Only ids 51 through 63 map; for example, 50 falls to the discard and returns null.
            return platformId switch
            {
                51 => "A1PA6795UKMFR9", // Germany
                52 => "ATVPDKIKX0DER", // United States
                53 => "A1F83G8C2ARO7P", // United Kingdom
                54 => "A13V1IB3VIYZZH", // France
                55 => "A2EUQ1WTGCTBG2", // Canada
                56 => "APJ6JRA9NG5V4", // Italy
                57 => "A1RKKUPIHCS9HS", // Spain
                58 => "A1AM78C64UM0Y8", // Mexico
                59 => "A39IBJ37TRP1C6", // Australien
                60 => "A1805IZSGTT6HS", // Niederlande
                61 => "A33AVAJ2PDY3EV", // Türkei
                62 => "A2NODRKZP88ZB9", // Schweden
                63 => "A1C3SOZRARQ6R3", // Polen
                _ => null
            };
        }


        public static int? Convert(string marketplaceId)
        {
            // Matching is exact and case-sensitive, and a null argument matches no constant, so it
            // also returns null.
            return marketplaceId switch
            {
                "A1PA6795UKMFR9" => 51, // Germany
                "ATVPDKIKX0DER" => 52, // United States
                "A1F83G8C2ARO7P" => 53, // United Kingdom
                "A13V1IB3VIYZZH" => 54, // France
                "A2EUQ1WTGCTBG2" => 55, // Canada
                "APJ6JRA9NG5V4" => 56, // Italy
                "A1RKKUPIHCS9HS" => 57, // Spain
                "A1AM78C64UM0Y8" => 58, // Mexico
                "A39IBJ37TRP1C6" => 59, // Australien
                "A1805IZSGTT6HS" => 60, // Niederlande
                "A33AVAJ2PDY3EV" => 61, // Türkei
                "A2NODRKZP88ZB9" => 62, // Schweden
                "A1C3SOZRARQ6R3" => 63, // Polen
                _ => null
            };
        }
    }
}
