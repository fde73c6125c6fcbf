/*
 * Exercises the Elias Track wrapper. Tracks are made by its two factories, settings are written
 * and read back, and calls the library refuses are checked. A refused call surfaces as a plain
 * Exception whose message is the ErrorCode name, such as OutOfRange or UnknownKey. Every test ends
 * by disposing its track, and one test also checks a call after Dispose and a second Dispose.
 */
using System;
using Elias;
using Xunit;

namespace Tests
{
    public class TrackTests
    {
        [Fact]
        public void LoopTrackHoldsWhatItIsGiven()
        {
            Track track = Track.CreateAudioLoopTrack();
            track.AddTrigger(1, 0, 44100);
            track.AddDummyTrigger(2, 1);
            // The name contains accented letters and a character outside ASCII, and it must come
            // back unchanged.
            track.SetSourceFileName(1, 0, "Musique/Thème ♪.wav");
            // Each setting gets a different value, so a getter that reads the wrong setting would
            // fail the comparison below.
            track.ReverbSize = 1;
            track.ReverbDamping = 2;
            track.ReverbMix = 3;
            track.FadeInMinimum = 4;
            track.FadeInMaximum = 5;
            track.CrossfadeMinimum = 6;
            track.CrossfadeMaximum = 7;
            track.FadeOutMinimum = 8;
            track.FadeOutMaximum = 9;
            track.Agility = 10;
            track.AgilityStrict = 1;
            track.Volume = 11;
            // Beat points are set as an array and must read back with the same length and order.
            track.AgilityBeatPoints = new UInt32[] { 0, 2, 3 };

            Assert.Equal("Musique/Thème ♪.wav", track.GetSourceFileName(1, 0));
            Assert.Equal(new UInt32[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new[] { track.ReverbSize, track.ReverbDamping,
                track.ReverbMix, track.FadeInMinimum, track.FadeInMaximum, track.CrossfadeMinimum,
                track.CrossfadeMaximum, track.FadeOutMinimum, track.FadeOutMaximum });
            // These three are compared as int, the rest as UInt32.
            Assert.Equal(new[] { 10, 1, 11 }, new[] { track.Agility, track.AgilityStrict, track.Volume });
            Assert.Equal(new UInt32[] { 0, 2, 3 }, track.AgilityBeatPoints);
            Assert.Equal(TrackType.AudioLoop, track.Type);
            track.Dispose();
        }

        [Fact]
        public void StingerTrackHoldsWhatItIsGiven()
        {
            Track track = Track.CreateAudioStingerTrack();
            track.AddStinger(1, 0, 22050);
            track.StingerProgression = StingerProgressions.Random;
            track.StingerPickupBeats = 4;

            Assert.Equal(StingerProgressions.Random, track.StingerProgression);
            Assert.Equal(4u, track.StingerPickupBeats);
            Assert.Equal(TrackType.AudioStinger, track.Type);
            track.Dispose();
        }

        [Fact]
        public void RefusedCallsThrowTheErrorNameAndDisposeReleasesOnce()
        {
            Track track = Track.CreateAudioLoopTrack();
            // Volume accepts 11 above but refuses 101 with OutOfRange.
            Assert.Equal("OutOfRange", Assert.Throws<Exception>(() => track.Volume = 101).Message);

            track.Dispose();
            // After Dispose, even a getter throws InvalidHandle.
            Assert.Equal("InvalidHandle", Assert.Throws<Exception>(() => track.Volume).Message);
            // No assertion follows, so the test passes only if disposing twice does not throw.
            track.Dispose();
        }

        [Fact]
        public void SourcesNeedAnAddedKeyAndClearKeepsThem()
        {
            Track track = Track.CreateAudioLoopTrack();
            // A source can only be named under a key that AddTrigger has already added.
            Assert.Equal("UnknownKey", Assert.Throws<Exception>(() => track.SetSourceFileName(1, 0, "a.wav")).Message);
            track.AddTrigger(1, 0, 44100);
            track.SetSourceFileName(1, 0, "a.wav");

            // Clear drops the trigger keys but keeps the file names: the old name still reads
            // back, while setting a new one fails with UnknownKey.
            track.Clear();

            Assert.Equal("a.wav", track.GetSourceFileName(1, 0));
            Assert.Equal("UnknownKey", Assert.Throws<Exception>(() => track.SetSourceFileName(1, 0, "b.wav")).Message);
            track.Dispose();
        }

        [Fact]
        public void StingerTrackRefusesDummyTrigger()
        {
            Track track = Track.CreateAudioStingerTrack();
            // Dummy triggers belong only to loop tracks.
            Assert.Equal("WrongTrackType", Assert.Throws<Exception>(() => track.AddDummyTrigger(1, 0)).Message);
            track.Dispose();
        }

        [Fact]
        public void EmptyBeatPointsRoundTrip()
        {
            Track track = Track.CreateAudioLoopTrack();
            track.AgilityBeatPoints = new UInt32[] { 0, 2, 3 };
            // A zero-length array replaces the earlier three points and reads back as empty.
            track.AgilityBeatPoints = new UInt32[0];
            Assert.Empty(track.AgilityBeatPoints);
            track.Dispose();
        }
    }
}
