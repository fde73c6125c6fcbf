// The start: plays the engine's part for the game scripts (creates the scene's objects, calls
// Awake and Start, then runs one frame per line of standard input, the letters F and T in a line
// being the keys that went down), and shows the Elias wrapper with a loop and a stinger track.
using System;
using System.Collections.Generic;
using System.Linq;
using Elias;
using UnityEngine;
using VolumetricFogAndMist;

// AddComponent runs each component's Awake before it returns, so by the end of these lines the
// fog's Awake has made it VolumetricFog.instance. The order of the scene array is the order in
// which every later message reaches the objects.
var camera = new GameObject("Camera");
camera.AddComponent<Camera>();
camera.AddComponent<EnableCameraDepthInForward>();
VolumetricFog fog = camera.AddComponent<VolumetricFog>();
var elephant = new GameObject("Elephant");
elephant.AddComponent<Renderer>();
var demo = new GameObject("Demo");
demo.AddComponent<DemoWalk>();
var player = new GameObject("Player");
AudioSource audio = player.AddComponent<AudioSource>();
WalkingAudio walkingAudio = player.AddComponent<WalkingAudio>();
GameObject[] scene = { camera, elephant, demo, player };

// The wave printed below reads "Night wave 1: 5 x Zombie, 2 x Ghost".
var night = new Night();
night.waves.Add(new EnemyWave
{
    groups = new List<EnemyGroup>
    {
        new EnemyGroup { EnemyPrefab = new GameObject("Zombie"), count = 5 },
        new EnemyGroup { EnemyPrefab = new GameObject("Ghost"), count = 2 }
    }
});

// Start is sent only after every object and component exists, so a script's Start can reach
// objects created after its own.
foreach (GameObject gameObject in scene)
{
    gameObject.SendMessage("Start");
}
// The Camera field starts at None, which ScriptTests shows EnableCameraDepthInForward's Start
// turns into Depth.
Console.WriteLine($"Camera depth texture mode: {camera.GetComponent<Camera>().depthTextureMode}");
// The Renderer field starts at Off, the first enum member, and ScriptTests shows DemoWalk's Start
// sets it On.
Console.WriteLine($"Elephant shadow casting mode: {elephant.GetComponent<Renderer>().shadowCastingMode}");
for (int i = 0; i < night.waves.Count; i++)
{
    Console.WriteLine($"Night wave {i + 1}: "
        + string.Join(", ", night.waves[i].groups.Select(group => $"{group.count} x {group.EnemyPrefab.name}")));
}

walkingAudio.StartAudio();
Console.WriteLine($"Walking audio playing: {audio.isPlaying}");

int frame = 0;
string line;
// The loop ends when standard input ends. An empty line is still a frame, with no keys down.
while ((line = Console.ReadLine()) != null)
{
    string letters = line.ToUpperInvariant();
    // Upper-casing lets "f" count as F. Each KeyCode whose name occurs anywhere in the line is
    // down once, in enum order, so "tft" gives F T and other letters are ignored.
    Input.keysDown = Enum.GetValues<KeyCode>().Where(key => letters.Contains(key.ToString())).ToArray();
    Console.WriteLine($"Frame {++frame}, keys down: {string.Join(" ", Input.keysDown)}");
    foreach (GameObject gameObject in scene)
    {
        gameObject.SendMessage("Update");
    }
    // Update reaches every object before OnGUI reaches any, so the labels show this frame's
    // changes.
    foreach (GameObject gameObject in scene)
    {
        gameObject.SendMessage("OnGUI");
    }
    Console.WriteLine($"Fog enabled: {fog.enabled}");
}

walkingAudio.StopAudio();
Console.WriteLine($"Walking audio playing: {audio.isPlaying}");

Track loop = Track.CreateAudioLoopTrack();
loop.AddTrigger(1, 0, 44100);
loop.AddDummyTrigger(2, 1);
// The file name can only be set after AddTrigger has added key (1, 0). TrackTests shows the call
// fails with UnknownKey otherwise.
loop.SetSourceFileName(1, 0, args.Length > 0 ? args[0] : "Music/Loop.wav");
Console.WriteLine($"Loop track: type {loop.Type}, volume {loop.Volume}, source file {loop.GetSourceFileName(1, 0)}");

Track stinger = Track.CreateAudioStingerTrack();
stinger.AddStinger(1, 0, 22050);
stinger.StingerProgression = StingerProgressions.Random;
Console.WriteLine($"Stinger track: type {stinger.Type}, progression {stinger.StingerProgression}");

// After Dispose, any further call on a track throws InvalidHandle.
loop.Dispose();
stinger.Dispose();
