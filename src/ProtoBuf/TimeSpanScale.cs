namespace ProtoBuf
{
    /// <summary>
    /// Units 0 to 5 are listed in order from largest to smallest. MinMax, at 15, stands apart from
    /// that run.
    /// </summary>
    internal enum TimeSpanScale
    {
        Days = 0,
        Hours = 1,
        Minutes = 2,
        Seconds = 3,
        Milliseconds = 4,
        Ticks = 5,
        /// <summary>
        /// Sits well above the unit values, so it cannot be mistaken for a unit when stored.
        /// </summary>
        MinMax = 15
    }
}
