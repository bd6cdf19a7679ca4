// Stand-in for the engine player's host side: paths, the frame loop, input injection and platform facts, called by the player program and tests.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>Seconds per frame (unscaled); Time.deltaTime is this times Time.timeScale.</summary>
        public static float FrameTime { get; set; } = 1f / 30f;
        /// <summary>Raised once per frame after LateUpdate (tweens and other per-frame work hook here).</summary>
        public static event Action OnFrame;
        /// <summary>Raised by Reset after the engine's own state is cleared, so other stand-ins can clear theirs.</summary>
        public static event Action OnReset;

        public static string Identifier { get; set; } = "com.headless.game";
        public static string Version { get; set; } = "1.0.0";
        public static RuntimePlatform Platform { get; set; } = RuntimePlatform.WindowsPlayer;
        public static NetworkReachability Reachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static SystemLanguage Language { get; set; } = SystemLanguage.English;
        public static string DeviceId { get; set; } = "headless-device";
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; set; }

        public static void SetPaths(string dataPath, string streamingAssetsPath, string persistentDataPath)
        {
            Application.s_dataPath = dataPath;
            Application.s_streamingAssetsPath = streamingAssetsPath;
            Application.s_persistentDataPath = persistentDataPath;
        }

        /// <summary>One frame: time and input edges, Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, OnFrame, end-of-frame coroutines, destroys, scene loads.</summary>
        public static void Step()
        {
            Time.Advance(FrameTime);
            Input.NewFrame();
            Runtime.Frame(OnFrame);
        }
        public static void Run(int frames) { for (int i = 0; i < frames; i++) Step(); }

        /// <summary>Forgets every object and the engine's static state (for tests); the paths and host settings stay.</summary>
        public static void Reset()
        {
            Runtime.Reset();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reset();
            AssetLoader.Reset();
            SceneManager.Reset();
            Screen.s_width = 1280; Screen.s_height = 720;
            QuitRequested = false;
            OnReset?.Invoke();
        }

        /// <summary>A root object of the unwritten start scene: children and components the code looks up are made blank.</summary>
        public static GameObject CreatePlaceholder(string name) => Runtime.CreateScenePlaceholder(name);
        /// <summary>The scene's root objects (active or not), in creation order.</summary>
        public static GameObject[] RootObjects() => Runtime.Roots().ToArray();
        /// <summary>A strict look-up by name or by path from a root ("Root/Child/Leaf", "Name#k" for the k-th from 0 of same-named children); makes nothing, returns null when missing or inactive.</summary>
        public static GameObject Find(string path) => Runtime.FindInScene(path, false);

        // ---- input ----
        /// <summary>The key is down in the next frame and up in the frame after.</summary>
        public static void PressKey(KeyCode key) => Input.s_pressed.Add(key);
        /// <summary>Holds or releases a key (mouse buttons are KeyCode.Mouse0..6) from the next frame on.</summary>
        public static void SetKey(KeyCode key, bool down) { if (down) Input.s_held.Add(key); else Input.s_held.Remove(key); }
        /// <summary>Sets Input.GetAxis(name); NaN clears it back to the key-driven value.</summary>
        public static void SetAxis(string name, float value) { if (float.IsNaN(value)) Input.s_axes.Remove(name); else Input.s_axes[name] = value; }
        public static void SetMousePosition(Vector3 position) => Input.s_mousePosition = position;
        public static void SetGyroGravity(Vector3 gravity) { var g = Input.gyro; g.gravity = gravity; }
        public static void SetScreenSize(int width, int height) { Screen.s_width = width; Screen.s_height = height; }
    }
}
