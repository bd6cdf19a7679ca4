// Stand-in for the engine's Input: keys, axes, mouse and gyro state fed by the host through EngineHost, with per-frame edges.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Minus = 45, Period = 46, Slash = 47, Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57, Equals = 61, A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109, N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122, Delete = 127, Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260, Keypad5 = 261, Keypad6 = 262, Keypad7 = 263, Keypad8 = 264, Keypad9 = 265, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293, RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329 }
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public sealed class Gyroscope
    {
        internal Gyroscope() { }
        public bool enabled { get; set; }
        public Vector3 gravity { get; internal set; }
    }

    public static class Input
    {
        internal static HashSet<KeyCode> s_held = new HashSet<KeyCode>(), s_pressed = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_now = new HashSet<KeyCode>(), s_before = new HashSet<KeyCode>();
        internal static Dictionary<string, float> s_axes = new Dictionary<string, float>();
        internal static Vector3 s_mousePosition;
        static Gyroscope s_gyro = new Gyroscope();

        /// <summary>Frame start: keys pressed since the last frame are down now and up in the next frame; held keys stay down.</summary>
        internal static void NewFrame()
        {
            var t = s_before; s_before = s_now; s_now = t;
            s_now.Clear();
            s_now.UnionWith(s_held);
            s_now.UnionWith(s_pressed);
            s_pressed.Clear();
        }
        internal static void Reset()
        {
            s_held.Clear(); s_pressed.Clear(); s_now.Clear(); s_before.Clear(); s_axes.Clear();
            s_mousePosition = Vector3.zero; s_gyro = new Gyroscope();
        }

        public static bool GetKey(KeyCode key) => s_now.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_now.Contains(key) && !s_before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !s_now.Contains(key) && s_before.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

        /// <summary>A value set by EngineHost.SetAxis, else -1/0/1 from the arrow and WASD keys for "Horizontal"/"Vertical".</summary>
        public static float GetAxis(string axisName)
        {
            if (s_axes.TryGetValue(axisName, out float v)) return v;
            if (axisName == "Horizontal") return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1f : 0f);
            if (axisName == "Vertical") return (GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow) ? 1f : 0f);
            // An unknown axis gives 0 here, where Unity throws ArgumentException for an axis not
            // set up in the Input Manager; the key-based values above also jump straight between
            // -1, 0 and 1, without Unity's smoothing.
            return 0f;
        }

        public static Vector3 mousePosition => s_mousePosition;
        /// <summary>
        /// Decided by platform alone, whereas Unity reports whether the device has a touch screen.
        /// </summary>
        public static bool touchSupported => EngineHost.Platform == RuntimePlatform.Android || EngineHost.Platform == RuntimePlatform.IPhonePlayer;
        public static Gyroscope gyro => s_gyro;
    }
}
