// Stand-in for the Unity engine's GameObject: not the engine, only what the game scripts call,
// plus AddComponent and SendMessage, with which the host (example program, tests) plays the engine.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class GameObject {
        static readonly List<GameObject> created = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public string name;

        public GameObject(string name) {
            this.name = name;
            created.Add(this);
        }

        // The newest object of that name, or null.
        public static GameObject Find(string name) {
            return created.LastOrDefault(o => o.name == name);
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        // As in the engine, the new component's Awake runs before this returns.
        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Call(component, "Awake");
            return component;
        }

        // Calls the method of that name, private ones too, on each component that has it.
        public void SendMessage(string methodName) {
            foreach (Component component in components.ToArray())
                Call(component, methodName);
        }

        static void Call(Component component, string methodName) {
            MethodInfo method = component.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            if (method != null)
                method.Invoke(component, null);
        }
    }
}
