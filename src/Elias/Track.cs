using System;
using System.Runtime.InteropServices;

namespace Elias
{


    /// <summary>
    /// A Track plays elias sound sources...
    /// </summary>
    [Serializable]
    public class Track
    {        
        /// <summary>
        /// Only the base name is given; the runtime maps it to the platform's library file name, so
        /// every import below binds to that one native library.
        /// </summary>
        private const string ELIAS_DLL_NAME = "elias";

        /// <summary>
        /// Set only from a create call that reported Ok, and zeroed by Dispose. Every native call
        /// below passes it as is, so after Dispose they receive IntPtr.Zero.
        /// </summary>
        public IntPtr Handle = IntPtr.Zero; // the actual instance handle
        /// <summary>
        /// Set once Dispose has finished, so a second Dispose does not destroy the native track
        /// again.
        /// </summary>
        bool disposed; // To detect redundant calls


        /// <summary>
        /// Private so that tracks only come from the static factories, which wrap a handle only
        /// when the engine reported Ok.
        /// </summary>
        private Track(IntPtr handle)
        {
            Handle = handle;
        }

        #region DLL declaration
        /// <summary>
        /// Every native function returns an int status that callers compare with ErrorCode.Ok.
        /// Outputs travel through out or ref parameters or through caller-owned buffers.
        /// </summary>
        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_create_audio_loop_track(out IntPtr track);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_create_audio_stinger_track(out IntPtr track);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_add_trigger(IntPtr track, int key, int trigger, uint length_in_samples);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_add_dummy_trigger(IntPtr track, int key, int trigger);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_add_stinger(IntPtr track, int key, int stinger, uint length_in_samples);

        /// <summary>
        /// The filename crosses as a raw pointer, so CharSet does not change its bytes. The
        /// encoding is whatever UTF8MarshallingHelpers wrote into that buffer.
        /// </summary>
        [DllImport(ELIAS_DLL_NAME, CharSet = CharSet.Unicode)]
        private static extern int elias_track_set_source_filename(IntPtr track, int key, int source, IntPtr filename);

        /// <summary>
        /// GetSourceFileName calls this twice. The first call passes IntPtr.Zero to learn the size
        /// through count, and the second passes a buffer of that size.
        /// </summary>
        [DllImport(ELIAS_DLL_NAME, CharSet = CharSet.Unicode)]
        private static extern int elias_track_get_source_filename(IntPtr track, int key, int source, IntPtr filename, ref UInt32 count);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_clear(IntPtr track);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_set_reverb_size(IntPtr track, UInt32 size);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_get_reverb_size(IntPtr track, ref UInt32 size);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_set_reverb_damping(IntPtr track, UInt32 damping);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_get_reverb_damping(IntPtr track, ref UInt32 damping);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_set_reverb_mix(IntPtr track, UInt32 mix);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_get_reverb_mix(IntPtr track, ref UInt32 mix);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_set_fade_in_minimum(IntPtr track, UInt32 minimum);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_get_fade_in_minimum(IntPtr track, ref UInt32 minimum);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_set_fade_in_maximum(IntPtr track, UInt32 maximum);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_get_fade_in_maximum(IntPtr track, ref UInt32 maximum);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_set_crossfade_minimum(IntPtr track, UInt32 minimum);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_get_crossfade_minimum(IntPtr track, ref UInt32 minimum);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_set_crossfade_maximum(IntPtr track, UInt32 maximum);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_get_crossfade_maximum(IntPtr track, ref UInt32 maximum);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_set_fade_out_minimum(IntPtr track, UInt32 minimum);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_get_fade_out_minimum(IntPtr track, ref UInt32 minimum);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_set_fade_out_maximum(IntPtr track, UInt32 maximum);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_get_fade_out_maximum(IntPtr track, ref UInt32 maximum);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_set_agility(IntPtr track, int agility);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_get_agility(IntPtr track, ref int agility);

        /// <summary>
        /// The array is marshalled as a pointer to its elements, so the engine learns its length
        /// only from count.
        /// </summary>
        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_set_agility_beat_points(IntPtr track, UInt32[] beat_points, UInt32 count);

        /// <summary>
        /// Passing null asks for the number of points through count. A second call then fills an
        /// array of that length.
        /// </summary>
        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_get_agility_beat_points(IntPtr track, UInt32[] beat_points, ref UInt32 count);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_set_agility_strict(IntPtr track, int strict);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_get_agility_strict(IntPtr track, ref int strict);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_set_stinger_progression(IntPtr track, int progression);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_get_stinger_progression(IntPtr track, ref int progression);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_set_stinger_pickup_beats(IntPtr track, UInt32 pickup_beats);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_get_stinger_pickup_beats(IntPtr track, ref UInt32 pickup_beats);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_set_volume(IntPtr track, int volume);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_get_volume(IntPtr track, ref int volume);

        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_get_type(IntPtr track, ref int type);

        /// <summary>
        /// Ends the native track. The handle must not be passed to any other call afterwards.
        /// </summary>
        [DllImport(ELIAS_DLL_NAME)]
        private static extern int elias_track_destroy(IntPtr track);
        #endregion

        #region Static methods

        /// <summary>
        /// Constructs and returns a new audio loop track.
        /// </summary>
        /// <returns>Returns a new track with default settings.</returns>
        public static Track CreateAudioLoopTrack()
        {
            // Read only when the result is Ok. On failure no Track is built, so nothing is left
            // holding the handle.
            IntPtr handle;
            int result = elias_track_create_audio_loop_track(out handle);
            if (result == (int)ErrorCode.Ok)
            {
                return new Track(handle);
            }
            else
            {
                // The message is the ErrorCode name. A code the enum does not define prints as its
                // digits instead.
                throw new Exception(((ErrorCode)result).ToString());
            }
        }

        /// <summary>
        /// Constructs and returns a new audio stinger track.
        /// </summary>
        /// <returns>Returns a new track with default settings.</returns>
        public static Track CreateAudioStingerTrack()
        {
            IntPtr handle;
            int result = elias_track_create_audio_stinger_track(out handle);
            if (result == (int)ErrorCode.Ok)
            {
                return new Track(handle);
            }
            else
            {
                throw new Exception(((ErrorCode)result).ToString());
            }
        }
        #endregion

        // instance methods
        #region Instance methods
        /// <summary>
        /// Adds a trigger/stinger to the track.
        /// </summary>
        /// <param name="key">The key to associate this object with.</param>
        /// <param name="trigger">The trigger ID (⚠️this has to exist!)</param>
        /// <param name="length_in_samples">The amount in samples that the audio sources of the trigger should play.</param>
        public void AddTrigger(int key, int trigger, UInt32 length_in_samples)
        {
            // The trigger ID must already exist. Only the call's status reports a missing one, as
            // an exception here.
            int result = elias_track_add_trigger(Handle, key, trigger, length_in_samples);
            if (result != (int)ErrorCode.Ok)
            {
                throw new Exception(((ErrorCode)result).ToString());
            }
        }

        /// <summary>
        /// Adds a dummy trigger to the track. Will only be valid for loop tracks.
        /// </summary>
        /// <param name="key">The key to associate this object with.</param>
        /// <param name="trigger">The trigger ID.</param>
        public void AddDummyTrigger(int key, int trigger)
        {
            int result = elias_track_add_dummy_trigger(Handle, key, trigger);
            if (result != (int)ErrorCode.Ok)
            {
                throw new Exception(((ErrorCode)result).ToString());
            }
        }

         /// <summary>
        /// Adds a stinger to the track.
        /// </summary>
        /// <param name="key">The key to associate this object with.</param>
        /// <param name="stinger">The stinger ID (⚠️this has to exist!)</param>
        /// <param name="length_in_samples">The amount in samples that the audio sources of the trigger should play.</param>
        public void AddStinger(int key, int stinger, UInt32 length_in_samples)
        {
            // Same contract as AddTrigger: the stinger ID must already exist, and any non-Ok
            // status becomes an exception.
            int result = elias_track_add_stinger(Handle, key, stinger, length_in_samples);
            if (result != (int)ErrorCode.Ok)
            {
                throw new Exception(((ErrorCode)result).ToString());
            }
        }

        /// <summary>
        /// Sets the filename of an audio source.
        /// </summary>
        /// <param name="key">The key of a trigger or stinger.</param>
        /// <param name="source">The ID of the source.</param>
        /// <param name="filename">The filename.</param>
        public void SetSourceFileName(int key, int source, string filename)
        {
            // A native copy of the name is made before the call and freed right after it, so the
            // pointer is valid only while the native call runs.
            var new_filename = UTF8MarshallingHelpers.ConvertToNativeUTF8(filename);

            int result = elias_track_set_source_filename(Handle, key, source, new_filename);
            // Freed before the status check, so the buffer is released whether the call succeeded
            // or failed.
            UTF8MarshallingHelpers.FreeStringPointer(new_filename);

            if (result != (int)ErrorCode.Ok)
            {
                throw new Exception(((ErrorCode)result).ToString());
            }
        }

        /// <summary>
        /// Gets the filename of an audio source.
        /// </summary>
        /// <param name="key">The key of a trigger or stinger.</param>
        /// <param name="source">The ID of the source.</param>
        /// <returns>Returns the filename.</returns>
        public string GetSourceFileName(int key, int source)
        {
            // Zero together with a null buffer is the size query. The engine writes the needed
            // count back into this variable.
            UInt32 count = 0;

            // A failure here happens before any buffer exists, so there is nothing to free.
            int result = elias_track_get_source_filename(Handle, key, source, IntPtr.Zero, ref count);

            if (result != (int)ErrorCode.Ok)
            {
                throw new Exception(((ErrorCode)result).ToString());
            }

            //allocate and create buffer
            IntPtr filename = UTF8MarshallingHelpers.CreateOutputStringPointer((int)count);

            //actually get filename
            result = elias_track_get_source_filename(Handle, key, source, filename, ref count);
            // The buffer is sized from the first call's count and read before the status is
            // checked, so it is freed on every path. On failure the string read here is thrown
            // away by the throw below.
            string fnamestr = UTF8MarshallingHelpers.ConvertFromNativeUTF8(filename);
            UTF8MarshallingHelpers.FreeStringPointer(filename);

            if (result != (int)ErrorCode.Ok)
            {
                throw new Exception(((ErrorCode)result).ToString());
            }


            return fnamestr;
        }

        /// <summary>
        /// Clears all triggers and stingers but not the sources.
        /// </summary>
        public void Clear()
        {
            int result = elias_track_clear(Handle);
            if (result != (int)ErrorCode.Ok)
            {
                throw new Exception(((ErrorCode)result).ToString());
            }
        }

        /// <summary>
        /// Sets the amount of reverb.
        /// </summary>
        /// <param name="size">A range from 0 to 100. If set to 0 the value is ignored, otherwise special rules apply. It should be close to where the overall spatial size is. If its a single room where everything sounds "here" then it should follow the size of the FMOD reverb.</param>
        public UInt32 ReverbSize
        {
            // These setters pass the value straight through with no range check. Values outside 0
            // to 100 are judged only by the native status.
            set
            {
                int result = elias_track_set_reverb_size(Handle, value);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }
            }
            get
            {
                // These getters start from 0 but never return it on failure, because a non-Ok
                // status throws first.
                UInt32 size = 0;
                int result = elias_track_get_reverb_size(Handle, ref size);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                return size;
            }
        }

        /// <summary>
        /// Sets the reverb damping.
        /// </summary>
        /// <param name="damping">A range from 0 to 100. Tweaks the bearness of the reverb, so basically how muffled it is.</param>
        public UInt32 ReverbDamping
        {
            set
            {
                int result = elias_track_set_reverb_damping(Handle, value);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }
            }
            get
            {
                UInt32 damping = 0;
                int result = elias_track_get_reverb_damping(Handle, ref damping);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                return damping;
            }
        }

        /// <summary>
        /// Sets the value of the mix between the original signal and the reverb.
        /// </summary>
        /// <param name="mix">A range from 0 to 100. A value of 0 pretty much disables the reverb an only uses the original signal. A value of 100 uses only the reverb without the original.</param>
        public UInt32 ReverbMix
        {
            set
            {
                int result = elias_track_set_reverb_mix(Handle, value);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }
            }
            get
            {
                UInt32 mix = 0;
                int result = elias_track_get_reverb_mix(Handle, ref mix);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                return mix;
            }
        }

        /// <summary>
        /// Sets the minimum fade-in volume of this track.
        /// </summary>
        /// <param name="minimum">A range from 0 to 100.</param>
        public UInt32 FadeInMinimum
        {
            set
            {
                int result = elias_track_set_fade_in_minimum(Handle, value);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }
            }
            get
            {
                UInt32 minimum = 0;
                int result = elias_track_get_fade_in_minimum(Handle, ref minimum);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                return minimum;
            }
        }

        /// <summary>
        /// Sets the maximum fade-in volume of this track.
        /// </summary>
        /// <param name="maximum">A range from 0 to 100.</param>
        public UInt32 FadeInMaximum
        {
            set
            {
                int result = elias_track_set_fade_in_maximum(Handle, value);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }
            }
            get
            {
                UInt32 maximum = 0;
                int result = elias_track_get_fade_in_maximum(Handle, ref maximum);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                return maximum;
            }
        }

        /// <summary>
        /// Sets the minimum crossfade volume of this track. Does only apply to loop tracks, in stinger the value is ignored.
        /// </summary>
        /// <param name="minimum">A range from 0 to 100.</param>
        public UInt32 CrossfadeMinimum
        {
            set
            {
                int result = elias_track_set_crossfade_minimum(Handle, value);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }
            }
            get
            {
                UInt32 minimum = 0;
                int result = elias_track_get_crossfade_minimum(Handle, ref minimum);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                return minimum;

            }
        }

        /// <summary>
        /// Sets the maximum crossfade volume of this track. Does only apply to loop tracks, in stinger the value is ignored.
        /// </summary>
        /// <param name="max">A range from 0 to 100.</param>
        public UInt32 CrossfadeMaximum
        {
            set
            {
                int result = elias_track_set_crossfade_maximum(Handle, value);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }
            }
            get
            {
                UInt32 maximum = 0;
                int result = elias_track_get_crossfade_maximum(Handle, ref maximum);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                return maximum;
            }
        }

        /// <summary>
        /// Sets the minimum fade-out volume of this track.
        /// </summary>
        /// <param name="minimum">A range from 0 to 100.</param>
        public UInt32 FadeOutMinimum
        {
            set
            {
                int result = elias_track_set_fade_out_minimum(Handle, value);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }
            }
            get
            {
                UInt32 minimum = 0;
                int result = elias_track_get_fade_out_minimum(Handle, ref minimum);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                return minimum;
            }
        }

        /// <summary>
        /// Sets the maximum fade-out volume of this track.
        /// </summary>
        /// <param name="maximum">A range from 0 to 100.</param>
        public UInt32 FadeOutMaximum
        {
            set
            {
                int result = elias_track_set_fade_out_maximum(Handle, value);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }
            }
            get
            {
                UInt32 maximum = 0;
                int result = elias_track_get_fade_out_maximum(Handle, ref maximum);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                return maximum;
            }
        }

        /// <summary>
        /// Sets the agility.
        /// </summary>
        /// <param name="agility">A range from 0 to 100.</param>
        public int Agility
        {
            set
            {
                // Agility is an int, unlike the UInt32 reverb and fade values, so a negative
                // number reaches the engine unchanged.
                int result = elias_track_set_agility(Handle, value);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }
            }
            get
            {
                int agility = 0;
                int result = elias_track_get_agility(Handle, ref agility);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                return agility;
            }
        }

        /// <summary>
        /// Sets the possible switching points during playback, only applies to loop tracks.
        /// </summary>
        /// <param name="beat_points">A list of beat points. May contain any value from 0 to 64. A maximum of 16 points can exist. For example if the agility switching should allow a switch at the begin of a bar and at the beat count 2 and 3, an input of {0, 2, 3} would be correct.</param>
        public UInt32[] AgilityBeatPoints
        {
            set
            {
                // A null array throws NullReferenceException here, before any native call. An
                // empty array sends a count of 0. The limits of 16 points and values up to 64 are
                // not checked in this wrapper.
                UInt32 count = (UInt32)value.Length;
                int result = elias_track_set_agility_beat_points(Handle, value, count);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }
            }
            get
            {
                UInt32 count = 0;
                // Size query: with a null buffer the engine only writes the point count.
                int result = elias_track_get_agility_beat_points(Handle, null, ref count);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                // Sized from the first call. A count of 0 gives an empty array, which is still
                // passed to the second call.
                UInt32[] points = new UInt32[count];

                // The count written back by this call is not used. The returned array always has
                // the length from the size query.
                result = elias_track_get_agility_beat_points(Handle, points, ref count);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                return points;
            }
        }

        /// <summary>
        /// Sets the track to only switch if the current loop has finished. Only applies to loop tracks.
        /// </summary>
        /// <param name="strict">1 if the beat switching should only be used for the first switch to this track, otherwise 0.</param>
        public int AgilityStrict
        {
            set
            {
                // Any int is forwarded, though the summary documents only 1 and 0.
                int result = elias_track_set_agility_strict(Handle, value);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }
            }
            get
            {
                int strict = 0;
                int result = elias_track_get_agility_strict(Handle, ref strict);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                return strict;
            }
        }

        /// <summary>
        /// Sets the progression of stingers. Only applies to stinger tracks.
        /// </summary>
        /// <param name="progression">Determines how stingers progress. 0 (ORDERED) - Stingers are played in the sequential order they where added. 1 (RANDOM) - Stingers are chosen at random, but won't appear more than once before every other stinger has played once as well. 2 (TRUE_RANDOM) - Stingers are chosen completly randomly.</param>
        public StingerProgressions StingerProgression
        {
            set
            {
                // The enum is sent as its underlying int.
                int result = elias_track_set_stinger_progression(Handle, (int)value);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }
            }
            get
            {
                int progression = 0;
                int result = elias_track_get_stinger_progression(Handle, ref progression);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                // A number the engine returns that StingerProgressions does not define still casts
                // without error and keeps its value.
                return (StingerProgressions)progression;
            }
        }

        /// <summary>
        /// Sets the amount of beats the audio should play prior to a beat the beat to sync to.
        /// </summary>
        /// <param name="pickup_beats">A value from 0 to 64, the value should not exceed the length of what you play.</param>
        public UInt32 StingerPickupBeats
        {
            // Forwarded unchanged. Keeping it within the length of what is played is left to the
            // caller.
            set
            {
                int result = elias_track_set_stinger_pickup_beats(Handle, value);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }
            }
            get
            {
                UInt32 pickup_beats = 0;
                int result = elias_track_get_stinger_pickup_beats(Handle, ref pickup_beats);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                return pickup_beats;
            }
        }
       
        /// <summary>
        /// Sets the volume.
        /// </summary>
        /// <param name="volume">A range from 0 to 100.</param>
        public int Volume
        {
            set
            {
                int result = elias_track_set_volume(Handle, value);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }
            }
            get
            {
                int volume = 0;
                int result = elias_track_get_volume(Handle, ref volume);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                return volume;
            }
        }

        /// <summary>
        /// The type of this track.
        /// </summary>
        /// <returns>Returns the type of this track.</returns>
        public TrackType Type
        {
            get
            {
                int type = 0;
                int result = elias_track_get_type(Handle, ref type);
                if (result != (int)ErrorCode.Ok)
                {
                    throw new Exception(((ErrorCode)result).ToString());
                }

                // As with StingerProgression, an undefined number casts to TrackType without
                // error.
                return (TrackType)type;
            }
        }
        

        /// <summary>
        /// Must be called explicitly to release the native track. After it the handle is zero, and
        /// a repeat call does nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// With disposing false only the flag is set, and the native track is not destroyed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed) return;

            if (disposing)
            {
                // If destroy fails, the exception leaves Handle and disposed unchanged, so a later
                // Dispose tries the destroy again.
                int result = elias_track_destroy(Handle);
                if (result != (int)ErrorCode.Ok)
                    throw new Exception(((ErrorCode)result).ToString());

                // Zeroing the handle means later calls hand the engine IntPtr.Zero instead of a
                // destroyed track's handle.
                Handle = IntPtr.Zero;
            }
                 
            
            disposed = true;
        }
        #endregion



    }
}
