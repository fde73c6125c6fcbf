// Stand-in for the Unity engine's keyboard input: the host sets keysDown once a frame, and the
// scripts ask GetKeyDown.
using System;

namespace UnityEngine {
    public enum KeyCode {
        F,
        T
    }

    public static class Input {
        // The keys that went down in the current frame; set by the host.
        public static KeyCode[] keysDown = new KeyCode[0];

        public static bool GetKeyDown(KeyCode key) {
            return Array.IndexOf(keysDown, key) >= 0;
        }
    }
}
