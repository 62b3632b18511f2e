namespace CYLATRO.Wawi.Amazon.Contracts.Domain
{
    /// <summary>
    /// The Amazon platforms, numbered as PlatformIdToMarketplaceConverter's int overload expects.
    /// </summary>
    public enum Platform
    {
        Germany = 51,
        UnitedStates = 52,
        UnitedKingdom = 53,
        France = 54,
        Canada = 55,
        Italy = 56,
        Spain = 57,
        Mexico = 58,
        Australia = 59,
        Netherlands = 60,
        Turkey = 61,
        Sweden = 62,
        Poland = 63
    }
}
