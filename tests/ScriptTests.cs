using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Rendering;
using VolumetricFogAndMist;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One class, so its tests run one at a time: Input and VolumetricFog.instance are static.
    /// </summary>
    public class ScriptTests
    {
        [Fact]
        public void CameraDepthIsRequestedOnlyWhenNone()
        {
            // None becomes Depth, while DepthNormals is left unchanged by the same Start.
            Camera none = NewCamera(DepthTextureMode.None);
            Camera normals = NewCamera(DepthTextureMode.DepthNormals);

            Assert.Equal(DepthTextureMode.Depth, none.depthTextureMode);
            Assert.Equal(DepthTextureMode.DepthNormals, normals.depthTextureMode);
        }

        static Camera NewCamera(DepthTextureMode mode)
        {
            var gameObject = new GameObject("Camera");
            // The mode is set before EnableCameraDepthInForward is added and before Start is sent,
            // so Start sees the mode under test.
            gameObject.AddComponent<Camera>().depthTextureMode = mode;
            gameObject.AddComponent<EnableCameraDepthInForward>();
            gameObject.SendMessage("Start");
            return gameObject.GetComponent<Camera>();
        }

        [Fact]
        public void DemoWalkStepsAndTogglesTheFog()
        {
            Renderer elephant = new GameObject("Elephant").AddComponent<Renderer>();
            // The fog's Awake makes it VolumetricFog.instance, replacing any fog made by an
            // earlier test.
            VolumetricFog fog = new GameObject("Fog").AddComponent<VolumetricFog>();
            var demo = new GameObject("Demo");
            demo.AddComponent<DemoWalk>();
            demo.SendMessage("Start");
            Assert.Equal(ShadowCastingMode.On, elephant.shadowCastingMode);

            Frame(demo, KeyCode.F);
            Assert.Equal(FOG_PRESET.Mist, fog.preset);
            // Setting SandStorm2 directly shows that the next F wraps around to Mist and skips
            // Clear.
            fog.preset = FOG_PRESET.SandStorm2;
            Frame(demo, KeyCode.F);
            Assert.Equal(FOG_PRESET.Mist, fog.preset);
            Frame(demo, KeyCode.T);
            Assert.False(fog.enabled);
            // With both keys down in one frame, the preset still steps from Mist to WindyMist, and
            // the fog stays disabled.
            Frame(demo, KeyCode.F, KeyCode.T);
            Assert.Equal(FOG_PRESET.WindyMist, fog.preset);
            Assert.False(fog.enabled);

            TextWriter console = Console.Out;
            var output = new StringWriter();
            // GUI.Label writes to standard output, so the labels are captured here and the
            // previous writer is put back afterwards.
            Console.SetOut(output);
            demo.SendMessage("OnGUI");
            Console.SetOut(console);
            Assert.Contains("F key to change fog style", output.ToString());
            Assert.Contains("Current fog preset: WindyMist" + Environment.NewLine, output.ToString());
        }

        static void Frame(GameObject gameObject, params KeyCode[] keys)
        {
            Input.keysDown = keys;
            gameObject.SendMessage("Update");
            // Clearing the keys keeps them from still counting as down in a later Update.
            Input.keysDown = new KeyCode[0];
        }

        [Fact]
        public void WalkingAudioPlaysAndStopsItsSource()
        {
            var player = new GameObject("Player");
            AudioSource audio = player.AddComponent<AudioSource>();
            // The source is added first, so it is already on the object when WalkingAudio's Awake
            // runs.
            WalkingAudio walkingAudio = player.AddComponent<WalkingAudio>();

            walkingAudio.StartAudio();
            Assert.True(audio.isPlaying);
            walkingAudio.StopAudio();
            Assert.False(audio.isPlaying);
        }

        [Fact]
        public void NightStartsEmptyAndTakesWaves()
        {
            var night = new Night();
            Assert.Empty(night.waves);

            var group = new EnemyGroup { EnemyPrefab = new GameObject("Zombie"), count = 3 };
            night.waves.Add(new EnemyWave { groups = new List<EnemyGroup> { group } });

            // Assert.Single returns the only wave. Assert.Same then checks that the group is the
            // same object that was added.
            Assert.Same(group, Assert.Single(night.waves).groups[0]);
        }
    }
}
