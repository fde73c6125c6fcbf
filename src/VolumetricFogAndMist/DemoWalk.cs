/*
 * Cycles the shared fog through its presets with F, toggles fog with T, and draws on-screen help.
 * Start makes the scene object named Elephant cast shadows. Update reads the VolumetricFog
 * singleton every frame, so that instance must exist before a key is pressed.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace VolumetricFogAndMist {
    public class DemoWalk : MonoBehaviour {


        void Start () {
            // GameObject.Find returns null when no active object has this name, so a scene without
            // it stops here with an exception on the next line.
            GameObject elephant = GameObject.Find ("Elephant");
            elephant.GetComponent<Renderer> ().shadowCastingMode = ShadowCastingMode.On;
        }

        void Update () {
            VolumetricFog fog = VolumetricFog.instance;
            if (Input.GetKeyDown (KeyCode.F)) {
                // Each press advances one step: Clear or Custom jump to Mist, the others follow in
                // order, and SandStorm2 wraps back to Mist, so Clear is never revisited; a preset
                // outside this chain leaves the press with no effect.
                if (fog.preset == FOG_PRESET.Clear || fog.preset == FOG_PRESET.Custom)
                    fog.preset = FOG_PRESET.Mist;
                else if (fog.preset == FOG_PRESET.Mist)
                    fog.preset = FOG_PRESET.WindyMist;
                else if (fog.preset == FOG_PRESET.WindyMist)
                    fog.preset = FOG_PRESET.GroundFog;
                else if (fog.preset == FOG_PRESET.GroundFog)
                    fog.preset = FOG_PRESET.FrostedGround;
                else if (fog.preset == FOG_PRESET.FrostedGround)
                    fog.preset = FOG_PRESET.FoggyLake;
                else if (fog.preset == FOG_PRESET.FoggyLake)
                    fog.preset = FOG_PRESET.Fog;
                else if (fog.preset == FOG_PRESET.Fog)
                    fog.preset = FOG_PRESET.HeavyFog;
                else if (fog.preset == FOG_PRESET.HeavyFog)
                    fog.preset = FOG_PRESET.LowClouds;
                else if (fog.preset == FOG_PRESET.LowClouds)
                    fog.preset = FOG_PRESET.SeaClouds;
                else if (fog.preset == FOG_PRESET.SeaClouds)
                    fog.preset = FOG_PRESET.Smoke;
                else if (fog.preset == FOG_PRESET.Smoke)
                    fog.preset = FOG_PRESET.ToxicSwamp;
                else if (fog.preset == FOG_PRESET.ToxicSwamp)
                    fog.preset = FOG_PRESET.SandStorm1;
                else if (fog.preset == FOG_PRESET.SandStorm1)
                    fog.preset = FOG_PRESET.SandStorm2;
                else if (fog.preset == FOG_PRESET.SandStorm2)
                    fog.preset = FOG_PRESET.Mist;
            } else if (Input.GetKeyDown (KeyCode.T)) {
                // Toggling the component's enabled flag turns the effect off without touching the
                // chosen preset.
                fog.enabled = !fog.enabled;
            }
        }

        void OnGUI () {
            // Two full-width labels 20 pixels apart are redrawn on every GUI event; the second
            // shows the live preset's name.
            Rect r = new Rect (10, 10, Screen.width - 20, 30);
            GUI.Label (r, "Move around with WASD or cursor keys, space to jump, F key to change fog style, T to toggle fog on/off.");
            r = new Rect (10, 30, Screen.width - 20, 30);
            GUI.Label (r, "Current fog preset: " + VolumetricFog.instance.GetCurrentPresetName ());
        }
    }

}
