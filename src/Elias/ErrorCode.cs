namespace Elias
{
    /// <summary>
    /// The status every native call returns. Ok is success; each other name is a reason the
    /// library refused the call, and becomes the message of the exception Track throws.
    /// </summary>
    public enum ErrorCode
    {
        Ok = 0,
        /// <summary>
        /// The track handle is null, as it is after Dispose.
        /// </summary>
        InvalidHandle = 1,
        /// <summary>
        /// A value lies outside the range the setting allows.
        /// </summary>
        OutOfRange = 2,
        /// <summary>
        /// The call does not apply to this kind of track.
        /// </summary>
        WrongTrackType = 3,
        /// <summary>
        /// No trigger or stinger was added under this key.
        /// </summary>
        UnknownKey = 4,
        /// <summary>
        /// No file name was set for this source.
        /// </summary>
        UnknownSource = 5,
        /// <summary>
        /// The caller's buffer is smaller than the count the size query gave.
        /// </summary>
        BufferTooSmall = 6,
        /// <summary>
        /// The library could not allocate memory.
        /// </summary>
        OutOfMemory = 7
    }
}
