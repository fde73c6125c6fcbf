namespace Elias
{
    /// <summary>
    /// How the stingers of a stinger track follow one another.
    /// </summary>
    public enum StingerProgressions
    {
        /// <summary>
        /// In the order they were added.
        /// </summary>
        Ordered = 0,
        /// <summary>
        /// At random, but none again before every other one has played.
        /// </summary>
        Random = 1,
        /// <summary>
        /// Completely at random.
        /// </summary>
        TrueRandom = 2
    }
}
