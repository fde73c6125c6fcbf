// Stand-in for the volumetric fog renderer that DemoWalk drives: no fog is drawn, the component
// only keeps its preset and reports the preset's name.
using UnityEngine;

namespace VolumetricFogAndMist {
    // The presets DemoWalk names, Clear first, then in the order F steps through them.
    public enum FOG_PRESET {
        Clear,
        Mist,
        WindyMist,
        GroundFog,
        FrostedGround,
        FoggyLake,
        Fog,
        HeavyFog,
        LowClouds,
        SeaClouds,
        Smoke,
        ToxicSwamp,
        SandStorm1,
        SandStorm2,
        Custom
    }

    public class VolumetricFog : MonoBehaviour {
        // The fog whose Awake ran last.
        public static VolumetricFog instance;

        public FOG_PRESET preset = FOG_PRESET.Clear;

        void Awake() {
            instance = this;
        }

        public string GetCurrentPresetName() {
            return preset.ToString();
        }
    }
}
