// Stand-in for the Unity engine's immediate-mode GUI: a label is written as one line to standard
// output, and the screen has a fixed width.
using System;

namespace UnityEngine {
    public struct Rect {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class GUI {
        public static void Label(Rect position, string text) {
            Console.WriteLine(text);
        }
    }

    public static class Screen {
        public static int width = 1280;
    }
}
