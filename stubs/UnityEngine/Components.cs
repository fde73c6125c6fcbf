// Stand-in for the Unity engine's components and attributes: only the members the game scripts
// call. Nothing is rendered or played; each component keeps the state the scripts set and read.
using System;

namespace UnityEngine {
    public class Component {
        public GameObject gameObject;

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
    }

    [Flags]
    public enum DepthTextureMode {
        None = 0,
        Depth = 1,
        DepthNormals = 2,
        MotionVectors = 4
    }

    public class Camera : Behaviour {
        public DepthTextureMode depthTextureMode;
    }

    public class Renderer : Component {
        public Rendering.ShadowCastingMode shadowCastingMode;
    }

    public class AudioSource : Behaviour {
        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
        }

        public void Stop() {
            isPlaying = false;
        }
    }

    // Marks what a script needs on its object; the stand-in adds nothing by it.
    public class RequireComponent : Attribute {
        public RequireComponent(Type requiredComponent) {
        }
    }

    public class HideInInspector : Attribute {
    }
}

namespace UnityEngine.Rendering {
    public enum ShadowCastingMode {
        Off,
        On
    }
}
