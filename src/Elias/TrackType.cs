namespace Elias
{
    /// <summary>
    /// The kind of a track, as made by Track's two factories.
    /// </summary>
    public enum TrackType
    {
        AudioLoop = 0,
        AudioStinger = 1
    }
}
